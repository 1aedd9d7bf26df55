/*
 * Outcome of one GET call made by bsHttpClient: the raw response, its status, error texts, and two
 * flags that the client's methods branch on.
 */
namespace ValriRex.Client.ServiceAuth
{
    using System.Net;

    public class ApiReturnResult
    {

        public HttpResponseMessage? ResponseMessage { get; set; }
        public string? JsonString { get; set; }
        public string? ErrorString { get; set; }
        public string? ErrorDetailString { get; set; }
        public HttpStatusCode ResponseStatusCode { get; set; }

        public bool IsSuccessStatusCode { get; set; }
        /// <summary>
        /// Set only for a 404 reply; callers then raise a state-change notification instead of
        /// throwing.
        /// </summary>
        public bool IsFailed { get; set; }

        public ApiReturnResult()
        {

        } 
      
    }
}
