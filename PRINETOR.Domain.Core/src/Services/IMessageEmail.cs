/*
 * Email message made of a recipient list, a subject and content.
 */
using System.Collections.Generic;

namespace PRINETOR.Domain.Core.Services
{
    public interface IMessageEmail
    {
        List<string> To { get; set; }
        string Subject { get; set; }
        string Content { get; set; }
    }
}
