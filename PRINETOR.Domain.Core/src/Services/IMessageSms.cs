/*
 * SMS message holding a phone number and text.
 */
using System.Collections.Generic;

namespace PRINETOR.Domain.Core.Services
{
    public interface IMessageSms
    {
        string PhoneNumber { get; set; }
        string Text { get; set; }
        /// <summary>
        /// Getter only, so callers add entries to the existing dictionary.
        /// </summary>
        IDictionary<string, object> Properties { get; }
    }
}
