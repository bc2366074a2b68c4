/*
 * Contract for seven MDN operations. The two create calls take a request DTO; disconnect,
 * reconnect, SIM check and purchase lookup take only the MDN string; the plan update takes both.
 * Every member also takes a token dictionary and returns an ObjectContainer of its own response
 * type.
 */
using Evvotra.Tools.CLI.Helpers.Base;
using Evvotra.Tools.CLI.Helpers.Mdn.DTOs.Response;
using Evvotra.Tools.CLI.Helpers.MdnHelper;
using Evvotra.Tools.CLI.Helpers.MdnHelper.DTOs;
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

namespace Evvotra.Tools.CLI.Interfaces
{
    public interface IMdnHelper
    {
        Task<ObjectContainer<CreateMdnNewActivationResponse>> CreateMdnNewActivationAsync(IRequestDto dto, Dictionary<string, string> token);
        Task<ObjectContainer<CreateMdnPortableResponse>> CreateMdnPortableAsync(IRequestDto dto, Dictionary<string, string> token);
        Task<ObjectContainer<DisconnectMdnResponse>> DisconnectMdnAsync(string mdn, Dictionary<string, string> token);
        Task<ObjectContainer<ReconnectMdnResponse>> ReconnectMdnAsync(string mdn, Dictionary<string, string> token);
        Task<ObjectContainer<UpdatePlanByMdnResponse>> UpdatePlanByMdnAsync(IRequestDto dto, string mdn, Dictionary<string, string> token);
        Task<ObjectContainer<CheckSimByMdnResponse>> CheckSimByMdnAsync(string mdn, Dictionary<string, string> token);
        /// <summary>
        /// Has no Async suffix, unlike the other members, but still returns a Task.
        /// </summary>
        Task<ObjectContainer<GetPurchaseByMdnResponse>> GetPurchaseByMdn(string mdn, Dictionary<string, string> token);

    }
}
