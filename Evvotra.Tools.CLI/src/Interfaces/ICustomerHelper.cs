/*
 * Contract for fetching one customer's profile by email with a token dictionary, wrapped in an
 * ObjectContainer.
 */
using Evvotra.Tools.CLI.Helpers.Base;
using Evvotra.Tools.CLI.Helpers.Customer.DTOs;
using Evvotra.Tools.CLI.Helpers.Device.DTOs;

namespace Evvotra.Tools.CLI.Interfaces
{
    public interface ICustomerHelper
    {
        Task<ObjectContainer<CustomerProfileDto>> GetDetailsAsync(string customerEmail, Dictionary<string, string> token);
    }
}
