/*
 * Defines the "mdn" command group and its seven subcommands, each of which calls one method of an
 * MdnHelper built once per instance over a new HttpClientImplementation. The constructor creates
 * the commands and options, then attaches subcommands, attaches options and binds handlers, in
 * that order. Two subcommands read a JSON request from the console and deserialize it with
 * Newtonsoft; the other five take their input from required options. Every handler fetches an
 * access token, awaits the helper, prints the result as indented JSON converted to lowercase, and
 * returns true.
 */
using Evvotra.Tools.CLI.Extensions;
using Evvotra.Tools.CLI.Tools;
using Evvotra.Tools.CLI.Interfaces;
using Evvotra.Tools.CLI.Helpers.MdnHelper;
using PRINETOR.Infrastructure.Services.Abstractions.HttpClient;
using PRINETOR.Infrastructure.Services.Abstractions.Model;
using Evvotra.Tools.CLI.Helpers.MdnHelper.DTOs;
using System.CommandLine;
using System.Text.Json;
using Newtonsoft.Json;
using Evvotra.Tools.CLI.Helpers.Base;
using Evvotra.Tools.CLI.Helpers.Device.DTOs;
using Evvotra.Tools.CLI.Helpers.Mdn.DTOs.Response;
using JsonSerializer = System.Text.Json.JsonSerializer;

namespace Evvotra.Tools.CLI.Commands
{
    public class MdnCommand
    {
        private readonly MdnHelper _mdnHelper;

        /// <summary>
        /// Public so that BaseCommand can attach it under the root command; its children are added
        /// in InitSubCommands.
        /// </summary>
        public Command MdnRootCommand;
        public Command CreateMdnNewActivationCommand;
        public Command CreateMdnPortableCommand;
        public Command DisconnectMDNCommand;
        public Command ReconnectMDNCommand;
        public Command UpdatePlanCommand;
        public Command CheckSimCommand;
        public Command GetPurchaseCommand;
        /// <summary>
        /// One option instance shared by five subcommands; IsRequired makes parsing reject any of
        /// them when --mdn is absent.
        /// </summary>
        public Option<string> mdnOption;
        /// <summary>
        /// Used only by the update subcommand, together with --mdn and --type.
        /// </summary>
        public Option<string> newPlanSkuOption;
        public Option<string> updatePlanTypeOption;

        public MdnCommand()
        {
            MdnRootCommand = new Command("mdn", "MDN API");
            CreateMdnNewActivationCommand = new Command("activation","Create Purchased Mdn New Activation");
            CreateMdnPortableCommand = new Command("ported","Create a new Purchase Port Number");
            DisconnectMDNCommand = new Command("disconnect", "Disconnect MDN");
            ReconnectMDNCommand = new Command("reconnect", "Reconnect MDN");
            UpdatePlanCommand = new Command("update","Update plan by MDN");
            CheckSimCommand = new Command("check", "Check SIM by MDN");
            GetPurchaseCommand = new Command("purchase", "Get purchase by MDN");

            mdnOption = new Option<string>("--mdn", "MDN")
            {
                IsRequired = true
            };            
            newPlanSkuOption = new Option<string>("--sku", "New plan sku")
            {
                IsRequired = true
            };
            updatePlanTypeOption = new Option<string>("--type", "Update plan type")
            {
                IsRequired = true
            }; 

            // One helper and one HTTP client serve every handler of this instance.
            _mdnHelper = new MdnHelper(new HttpClientImplementation());

            // These calls must come after the assignments above, because each one reads the
            // command and option fields set there.
            InitSubCommands();
            InitOptions();
            InitHandlers();
        }

        private void InitSubCommands()
        {
            MdnRootCommand.Add(CreateMdnNewActivationCommand);
            MdnRootCommand.Add(CreateMdnPortableCommand);
            MdnRootCommand.Add(DisconnectMDNCommand);
            MdnRootCommand.Add(ReconnectMDNCommand);
            MdnRootCommand.Add(UpdatePlanCommand);
            MdnRootCommand.Add(CheckSimCommand);
            MdnRootCommand.Add(GetPurchaseCommand);

        }

        private void InitOptions()
        {
            // The same mdnOption object is added to several commands, so changing its name or
            // IsRequired changes all of them at once.
            DisconnectMDNCommand.AddOption(mdnOption);
            ReconnectMDNCommand.AddOption(mdnOption);
            UpdatePlanCommand.AddOption(mdnOption);
            UpdatePlanCommand.AddOption(newPlanSkuOption);
            UpdatePlanCommand.AddOption(updatePlanTypeOption);
            CheckSimCommand.AddOption(mdnOption);
            GetPurchaseCommand.AddOption(mdnOption);
        }

        private void InitHandlers()
        {
            // Takes no options; the request body is typed at the console as JSON, read before
            // ConsoleSpinner.Start is called.
            CreateMdnNewActivationCommand.SetHandlerCustom(async () =>
            {
                string request = ConsoleJsonReaderEngine.ReadJsonFormat();
                ConsoleSpinner.Start();

                // Malformed JSON makes JsonConvert.DeserializeObject throw; the literal text null
                // yields a null model, which is passed to the helper as it is.
                CreateMdnNewActivationRequest model = JsonConvert.DeserializeObject<CreateMdnNewActivationRequest>(
                    request);
                // The token is fetched only after deserialization succeeds, so bad input fails
                // before any login call is made.
                Dictionary<string, string> token = await LoginEngine.GetAccessTokenAsync();

                ObjectContainer<CreateMdnNewActivationResponse> result = await _mdnHelper.CreateMdnNewActivationAsync(
                    model, token);

                // ToLower runs over the whole serialized text, so property names and string values
                // both come out lowercase; for example a value "Active" prints as "active".
                Console.WriteLine(JsonSerializer.Serialize(result, new JsonSerializerOptions
                {
                    WriteIndented = true
                }).ToLower());
                // Returns true once the result is printed, whatever the result contains.
                return true;
            });
            // Same flow as the activation handler, using CreateMdnPortableRequest and
            // CreateMdnPortableResponse.
            CreateMdnPortableCommand.SetHandlerCustom(async () =>
            {
                string request = ConsoleJsonReaderEngine.ReadJsonFormat();
                ConsoleSpinner.Start();

                CreateMdnPortableRequest model = JsonConvert.DeserializeObject<CreateMdnPortableRequest>(
                    request);
                Dictionary<string, string> token = await LoginEngine.GetAccessTokenAsync();

                ObjectContainer<CreateMdnPortableResponse> result = await _mdnHelper.CreateMdnPortableAsync(
                    model, token);

                Console.WriteLine(JsonSerializer.Serialize(result, new JsonSerializerOptions
                {
                    WriteIndented = true
                }).ToLower());
                return true;
            }
            );
            // mdn is bound from --mdn; a missing value is rejected at parse time, so this body
            // never starts without one.
            DisconnectMDNCommand.SetHandlerCustom(mdnOption, async (string mdn) =>
            {
                Dictionary<string, string> token = await LoginEngine.GetAccessTokenAsync();

                ObjectContainer<DisconnectMdnResponse> result = await _mdnHelper.DisconnectMdnAsync(
                    mdn, token);

                Console.WriteLine(JsonSerializer.Serialize(result, new JsonSerializerOptions
                {
                    WriteIndented = true
                }).ToLower());
                return true;
            }
            );
            ReconnectMDNCommand.SetHandlerCustom(mdnOption, async (string mdn) =>
            {
                Dictionary<string, string> token = await LoginEngine.GetAccessTokenAsync();

                ObjectContainer<ReconnectMdnResponse> result = await _mdnHelper.ReconnectMdnAsync(
                    mdn, token);

                Console.WriteLine(JsonSerializer.Serialize(result, new JsonSerializerOptions
                {
                    WriteIndented = true
                }).ToLower());
                return true;
            }
            );          
            // The three options bind in order to mdn, newPlanSku and planType; the MDN is passed
            // to the helper as its own argument, separate from the request model.
            UpdatePlanCommand.SetHandlerCustom<string>(mdnOption, newPlanSkuOption,
                updatePlanTypeOption, async (string mdn, string newPlanSku, string planType) =>
            {
                // Only PlanSku and UpdatePlanType are set, and planType is passed exactly as
                // typed, with no check against a fixed list of values.
                UpdatePlanByMdnRequest model = new UpdatePlanByMdnRequest()
                {
                    PlanSku = newPlanSku,
                    UpdatePlanType = planType
                };

                Dictionary<string, string> token = await LoginEngine.GetAccessTokenAsync();

                ObjectContainer<UpdatePlanByMdnResponse> result = await _mdnHelper.UpdatePlanByMdnAsync
                    (model,  mdn, token);
                Console.WriteLine(JsonSerializer.Serialize(result, new JsonSerializerOptions
                {
                    WriteIndented = true
                }).ToLower());
                return true;
            }
            );
            CheckSimCommand.SetHandlerCustom(mdnOption, async (string mdn) =>
            {
                Dictionary<string, string> token = await LoginEngine.GetAccessTokenAsync();

                ObjectContainer<CheckSimByMdnResponse> result = await _mdnHelper.CheckSimByMdnAsync
                    (mdn, token);
                Console.WriteLine(JsonSerializer.Serialize(result, new JsonSerializerOptions
                {
                    WriteIndented = true
                }).ToLower());
                return true;
            }
            );
            GetPurchaseCommand.SetHandlerCustom(mdnOption, async (string mdn) =>
            {
                Dictionary<string, string> token = await LoginEngine.GetAccessTokenAsync();

                // Awaited like the other calls even though its name has no Async suffix.
                ObjectContainer<GetPurchaseByMdnResponse> result = await _mdnHelper.GetPurchaseByMdn
                    (mdn, token);
                Console.WriteLine(JsonSerializer.Serialize(result, new JsonSerializerOptions
                {
                    WriteIndented = true
                }).ToLower());
                return true;
            }
            );

        }
    }
}
