using Evvotra.Tools.CLI.Interfaces;
using PRINETOR.Infrastructure.Services.Abstractions;
using PRINETOR.Infrastructure.Services.Abstractions.Interfaces;
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System.Collections.Generic;

namespace Evvotra.Tools.CLI.Helpers.Base
{
    /// <summary>
    /// The shared base for the helpers. It forwards the HTTP client to BaseService and sets every
    /// helper's URL.
    /// </summary>
    public class BaseHelper : BaseService
    {
        public BaseHelper(IHttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// When EVVOTRA_API_URL is set, its scheme, host and port replace the URL's; the path stays.
        /// </summary>
        public new IHttpClient SetBaseUrl(string url)
        {
            var apiUrl = Environment.GetEnvironmentVariable("EVVOTRA_API_URL");
            if (!string.IsNullOrEmpty(apiUrl))
                url = new Uri(new Uri(apiUrl), new Uri(url).PathAndQuery).ToString();
            return base.SetBaseUrl(url);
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
