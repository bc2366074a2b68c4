// Stand-in for the sign-in service and the carrier backend that the CLI's helpers call (run it
// with --urls http://127.0.0.1:PORT and point the CLI at it with EVVOTRA_API_URL). It serves
// the helpers' paths, reads users, customers, price plans and devices from seed.json beside it,
// and keeps tokens and lines in memory while it runs.
using System.Collections.Concurrent;
using System.Text.Json.Nodes;

var app = WebApplication.CreateBuilder(args).Build();

var seed = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")))!;
var tokens = new ConcurrentDictionary<string, JsonNode>();
var lines = new ConcurrentDictionary<string, Line>();

JsonNode? Find(string list, string key, string? value) => seed[list]!.AsArray()
    .FirstOrDefault(item => string.Equals((string?)item![key], value, StringComparison.OrdinalIgnoreCase));
IResult Ok(object? data) => Results.Json(new { data, details = Array.Empty<object>(), status = true, message = "OK" });
IResult Refuse(string message) => Results.Json(new { data = (object?)null, details = Array.Empty<object>(), status = false, message });

app.Use(async (context, next) =>
{
    var header = context.Request.Headers.Authorization.ToString();
    if (context.Request.Path != "/api/v4/authorization/login")
    {
        if (!header.StartsWith("Bearer ") || !tokens.TryGetValue(header["Bearer ".Length..], out var user))
        {
            context.Response.StatusCode = StatusCodes.Status401Unauthorized;
            return;
        }
        context.Items["user"] = user;
    }
    await next();
});

app.MapPost("/api/v4/authorization/login", (JsonObject body) =>
{
    var user = Find("users", "email", (string?)body["email"]);
    if (user is null || (string?)user["password"] != (string?)body["password"])
        return Refuse("Wrong email or password.");

    var token = Guid.NewGuid().ToString("N");
    tokens[token] = user;
    var shown = user.DeepClone().AsObject();
    shown.Remove("password");
    var now = DateTimeOffset.UtcNow;
    return Ok(new { token, expiration = now.AddHours(8), currentTime = now, user = shown });
});

// Opens a line for a new activation or a port-in; the reply fields both share.
(JsonObject? reply, string? refusal) Open(JsonObject body, string? mdn, string type, HttpContext context)
{
    var plan = Find("pricePlans", "sku", (string?)body["planSku"]);
    var client = Find("customers", "email", (string?)body["clientEmail"]);
    if (plan is null) return (null, $"Unknown plan SKU {body["planSku"]}.");
    if (client is null) return (null, $"Unknown client {body["clientEmail"]}.");
    if (string.IsNullOrEmpty(mdn)) return (null, "An MDN is required.");

    var line = new Line(mdn, (string?)body["sim"], (string?)body["imei"], type, (string?)body["shareType"],
        (bool?)body["delayActivation"] ?? false, plan, client);
    if (!lines.TryAdd(mdn, line)) return (null, $"MDN {mdn} already has a line.");

    return (new JsonObject
    {
        ["id"] = line.Id, ["mdn"] = mdn, ["sim"] = line.Sim, ["imei"] = line.Imei,
        ["isDelayActivation"] = line.DelayActivation, ["shareType"] = line.ShareType,
        ["pricePlanId"] = (string?)plan["id"], ["resellerClientId"] = (string?)client["id"],
        ["resellerId"] = (string?)((JsonNode)context.Items["user"]!)["id"],
        ["sharedResellerClientId"] = (string?)Find("customers", "email", (string?)body["sharedClientEmail"])?["id"],
        ["providerId"] = (string?)plan["providerId"]
    }, null);
}

app.MapPut("/api/v4/mdn/activation", (JsonObject body, HttpContext context) =>
{
    var (reply, refusal) = Open(body, (string?)body["mdn"], "activation", context);
    return reply is null ? Refuse(refusal!) : Ok(reply);
});

app.MapPut("/api/v4/mdn/port", (JsonObject body, HttpContext context) =>
{
    var (reply, refusal) = Open(body, (string?)body["numberToPort"], "port", context);
    if (reply is null) return Refuse(refusal!);
    foreach (var (from, to) in new[]
    {
        ("contactNumber", "contactNumber"), ("numberToPort", "numberToPort"), ("authorizedSignature", "authorizedSignature"),
        ("portableFromFirstName", "portFirstName"), ("portableFromMiddleInitial", "portMiddle"),
        ("portableFromLastName", "portLastName"), ("portableFromEmailAddress", "portEmail"),
        ("portableFromAddress", "portAddress"), ("portableFromCity", "portCity"), ("portableFromState", "portState"),
        ("portableFromZip", "portZip"), ("portableFromAccountNumber", "portAccountNumber"),
        ("portableFromAccountPassCode", "portPassCode")
    })
        reply[to] = body[from]?.DeepClone();
    return Ok(reply);
});

IResult Switch(string mdn, bool active)
{
    if (!lines.TryGetValue(mdn, out var line)) return Refuse($"MDN {mdn} has no line.");
    if (line.Active == active) return Refuse($"MDN {mdn} is already {(active ? "active" : "disconnected")}.");
    line.Active = active;
    line.EndDate = active ? null : DateTimeOffset.UtcNow;
    var planId = (string?)line.Plan["id"];
    return Ok(new { mdn, oldPlanId = active ? null : planId, newPlanId = active ? planId : null,
        updateOption = active ? "Reconnect" : "Disconnect" });
}

app.MapPost("/api/v4/mdn/{mdn}/disconnect", (string mdn) => Switch(mdn, false));
app.MapPost("/api/v4/mdn/{mdn}/reconnect", (string mdn) => Switch(mdn, true));

app.MapPut("/api/v4/mdn/{mdn}/plan", (string mdn, JsonObject body) =>
{
    var plan = Find("pricePlans", "sku", (string?)body["planSku"]);
    if (!lines.TryGetValue(mdn, out var line)) return Refuse($"MDN {mdn} has no line.");
    if (!line.Active) return Refuse($"MDN {mdn} is disconnected.");
    if (plan is null) return Refuse($"Unknown plan SKU {body["planSku"]}.");
    var oldPlanId = (string?)line.Plan["id"];
    line.Plan = plan;
    return Ok(new { mdn, oldPlanId, newPlanId = (string?)plan["id"], updateOption = (string?)body["updatePlanType"] });
});

app.MapGet("/api/v4/mdn/{mdn}/check", (string mdn) =>
{
    if (!lines.TryGetValue(mdn, out var line)) return Refuse($"MDN {mdn} has no line.");
    var device = Find("devices", "imei", line.Imei);
    return Ok(new { sim = line.Sim, mdn, simStatus = line.Active ? "Active" : "Deactivated",
        mdnStatus = line.Active ? "Active" : "Disconnected", model = (string?)device?["model"],
        manufacture = (string?)device?["manufacturer"] });
});

app.MapGet("/api/v4/mdn/{mdn}/purchase", (string mdn) => lines.TryGetValue(mdn, out var line)
    ? Ok(new { id = line.Id, mdn, sim = line.Sim, planSku = (string?)line.Plan["sku"], startDate = line.StartDate, endDate = line.EndDate })
    : Refuse($"MDN {mdn} has no line."));

app.MapGet("/api/v4/customer/{email}/profile", (string email) =>
{
    var customer = Find("customers", "email", email);
    if (customer is null) return Refuse($"Unknown customer {email}.");
    return Ok(new
    {
        username = (string?)customer["username"], fullName = (string?)customer["fullName"],
        address = (string?)customer["address"], city = (string?)customer["city"], state = (string?)customer["state"],
        zip = (string?)customer["zip"], resellerAgentCode = (string?)customer["resellerAgentCode"],
        mdns = lines.Values.Where(line => line.Client == customer).Select(line => new { mdn = line.Mdn, type = line.Type })
    });
});

app.MapGet("/api/v4/commissionplan/{sku}", (string sku) =>
{
    var plan = Find("pricePlans", "sku", sku);
    var entries = plan?["commissions"]!.AsArray() ?? new JsonArray();
    return Ok(entries.Select(entry => new
    {
        masterProduct = entry!["masterProduct"],
        pricePlan = new { sku = (string?)plan!["sku"], providerBillingPlan = (string?)plan["providerBillingPlan"],
            retailPrice = (decimal?)plan["retailPrice"], salePrice = (decimal?)plan["salePrice"] },
        commission = entry["commission"]
    }));
});

app.MapPost("/api/v4/device/{imei}/check", (string imei, JsonObject body) =>
{
    var device = Find("devices", "imei", imei);
    var network = (string?)body["type"];
    var is4G = (bool?)body["is4G"] ?? false;
    var works = device is not null && device["networks"]!.AsArray().Any(name => (string?)name == network)
        && (!is4G || (bool)device["supports4G"]!);
    var asked = network + (is4G ? " with 4G" : "");
    var status = device is null ? $"Unknown IMEI {imei}" : works ? $"Works on {asked}" : $"Does not work on {asked}";
    return Ok(new { imei, model = (string?)device?["model"], network, deviceStatus = status });
});

app.Run();

class Line(string mdn, string? sim, string? imei, string type, string? shareType, bool delayActivation, JsonNode plan, JsonNode client)
{
    public string Id { get; } = Guid.NewGuid().ToString();
    public string Mdn { get; } = mdn;
    public string? Sim { get; } = sim;
    public string? Imei { get; } = imei;
    public string Type { get; } = type;
    public string? ShareType { get; } = shareType;
    public bool DelayActivation { get; } = delayActivation;
    public JsonNode Plan { get; set; } = plan;
    public JsonNode Client { get; } = client;
    public bool Active { get; set; } = true;
    public DateTimeOffset StartDate { get; } = DateTimeOffset.UtcNow;
    public DateTimeOffset? EndDate { get; set; }
}
