/*
 * Shapes one commission plan entry as the backend sends it: a master product, a price plan and a
 * commission block, each property bound to its JSON key by System.Text.Json attributes.
 * CommissionPlanHelper reads a list of these inside a DataContainer. Every numeric and boolean
 * field is nullable, so a key missing from the JSON leaves null rather than zero or false.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System.Text.Json.Serialization;

namespace Evvotra.Tools.CLI.Helpers.CommissionPlan.DTOs.Response
{
    public class CommissionPlanSkuDto: IResponseDto
    {
        [JsonPropertyName("masterProduct")]
        public MasterProduct MasterProduct { get; set; }
        [JsonPropertyName("pricePlan")]
        public PricePlan PricePlan { get; set; }
        [JsonPropertyName("commission")]
        public Commission Commission { get; set; }
    }
    public class MasterProduct
    {
        /// <summary>
        /// The C# name is plural but the JSON key is singular, and the attribute, not the property
        /// name, decides which key is read.
        /// </summary>
        [JsonPropertyName("description")]
        public string Descriptions { get; set; }
    }

    public class PricePlan{
        [JsonPropertyName("sku")]
        public string Sku { get; set; }
        [JsonPropertyName("providerBillingPlan")]
        public string ProviderBillingPlan { get; set; }
        /// <summary>
        /// RetailPrice and SalePrice are decimal?, so parsed values keep exact decimal digits, and
        /// null means the key was absent or null.
        /// </summary>
        [JsonPropertyName("retailPrice")]
        public decimal? RetailPrice { get; set; }
        [JsonPropertyName("salePrice")]
        public decimal? SalePrice { get; set; }

    }
    public class Commission
    {
        [JsonPropertyName("dealerCost")]
        public decimal? DealerCost { get; set; }
        [JsonPropertyName("customerCost")]
        public decimal? CustomerCost { get; set; }
        [JsonPropertyName("portActivationCommission")]
        public decimal? PortActivationCommission { get; set; }
        /// <summary>
        /// Each ...Procente field is double? while its partner without the suffix is decimal?, so
        /// arithmetic that mixes the two needs a cast, and the JSON keys keep the Procente
        /// spelling.
        /// </summary>
        [JsonPropertyName("portActivationCommissionProcente")]
        public double? PortActivationCommissionProcente { get; set; }
        [JsonPropertyName("newActivationCommission")]
        public decimal? NewActivationCommission { get; set; }
        [JsonPropertyName("newActivationCommissionProcente")]
        public double? NewActivationCommissionProcente { get; set; }
        [JsonPropertyName("renewalCommission")]
        public decimal? RenewalCommission { get; set; }
        [JsonPropertyName("renewalCommissionProcente")]
        public double? RenewalCommissionProcente { get; set; }
        [JsonPropertyName("portActivationSpiff")]
        public decimal? PortActivationSpiff { get; set; }
        [JsonPropertyName("portActivationSpiffProcente")]
        public double? PortActivationSpiffProcente { get; set; }
        [JsonPropertyName("newActivationSpiff")]
        public decimal? NewActivationSpiff { get; set; }
        [JsonPropertyName("newActivationSpiffProcente")]
        public double? NewActivationSpiffProcente { get; set; }
        [JsonPropertyName("renewalSpiff")]
        public decimal? RenewalSpiff { get; set; }
        [JsonPropertyName("renewalSpiffProcente")]
        public double? RenewalSpiffProcente { get; set; }
        /// <summary>
        /// SpiffPayoutFreq is a plain string; no code here limits which values may arrive.
        /// </summary>
        [JsonPropertyName("spiffPayoutFreq")]
        public string SpiffPayoutFreq { get; set; }
        [JsonPropertyName("masterKeepProcente")]
        public double? MasterKeepProcente { get; set; }
        [JsonPropertyName("subDealerKeepProcente")]
        public double? SubDealerKeepProcente { get; set; }
        [JsonPropertyName("note")]
        public string Note { get; set; }
        [JsonPropertyName("isActive")]
        public bool? IsActive { get; set; }
        /// <summary>
        /// These five flags are bool?, so an absent key gives null, which callers must tell apart
        /// from false.
        /// </summary>
        [JsonPropertyName("setCommissionToAllSubDealers")]
        public bool? SetCommissionToAllSubDealers { get; set; }
        [JsonPropertyName("allowSpiff")]
        public bool? AllowSpiff { get; set; }
        [JsonPropertyName("allowCommission")]
        public bool? AllowCommission { get; set; }
        [JsonPropertyName("allowFixCost")]
        public bool? AllowFixCost { get; set; }
    }
}
