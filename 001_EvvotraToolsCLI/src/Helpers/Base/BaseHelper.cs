using Evvotra.Tools.CLI.Interfaces;
using PRINETOR.Infrastructure.Services.Abstractions;
using PRINETOR.Infrastructure.Services.Abstractions.Interfaces;
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System.Collections.Generic;

namespace Evvotra.Tools.CLI.Helpers.Base
{
    /// <summary>
    /// The shared base for the helpers. It only forwards the HTTP client to BaseService.
    /// </summary>
    public class BaseHelper : BaseService
    {
        public BaseHelper(IHttpClient httpClient) : base(httpClient)
        {
        }
    }
    /// <summary>
    /// Envelope for single-object replies. Status is nullable, so the helpers leave it null when no
    /// reply was parsed.
    /// </summary>
    public class ObjectContainer<T> : IResponseDto
    {
        public T Data { get; set; }
        public IEnumerable<object> Details { get; set; }
        public bool? Status { get; set; }
        public string Message { get; set; }
    }
    /// <summary>
    /// Envelope for list replies. It matches ObjectContainer except that Data is a sequence.
    /// </summary>
    public  class DataContainer<T> : IResponseDto
    {
        public IEnumerable<T> Data { get; set; }
        public IEnumerable<object> Details { get; set; }
        public bool? Status { get; set; }
        public string Message { get; set; }
    }

}
