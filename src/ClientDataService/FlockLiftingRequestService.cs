/*
 * Client-side wrapper that maps flock lifting request operations onto the api/FlockLiftingRequest
 * endpoints through the shared typed HTTP client. Reads build a query string and pass the URL to
 * the client's list or single-item getters. Writes post the DTO and read the JSON body back only
 * on a 200 response. Every method rethrows whatever the HTTP layer throws, so callers see
 * transport and deserialization errors directly.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Net;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService
{
    public class FlockLiftingRequestService : IFlockLiftingRequestService
    {
        #region Fields

        /// <summary>
        /// Typed client bound to FlockLiftingRequestDTO. Every request URL below is relative and
        /// built from ApiAddress.
        /// </summary>
        private TellerioHttpClient<FlockLiftingRequestDTO> httpClient;
        /// <summary>
        /// Only the paged read checks this for null, and no other method here uses it.
        /// </summary>
        private IStateManagment stateManagment;
        private const string ApiAddress = "api/FlockLiftingRequest";

        #endregion Fields

        #region Constructors

        public FlockLiftingRequestService(TellerioHttpClient<FlockLiftingRequestDTO> _httpClient, IStateManagment _stateManagment)
        {
            this.httpClient = _httpClient;
            this.stateManagment = _stateManagment;
        }

        #endregion Constructors

        #region Methods

        public async Task<List<FlockLiftingRequestDTO>> GetAllWithPagesAsync(PagingParameter pagingParameter)
        {
            try
            {
                // Without an injected state manager, the paged read returns an empty list and
                // makes no request.
                if (stateManagment == null)
                {
                    return await Task.FromResult(new List<FlockLiftingRequestDTO>());
                }
                string queryString = pagingParameter.ToQueryString;

                return await httpClient.GetListAsync($"{ApiAddress}/GetAll?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<FlockLiftingRequestDTO> GetAllByFlockAsync(string flockCode)
        {
            try
            {
                string queryString = "";
                // Escaping stops reserved characters in the code from breaking the query, e.g. "F
                // 1&2" becomes flockCode=F%201%262. A null code makes EscapeDataString throw
                // ArgumentNullException before any request is made.
                queryString += $"flockCode={Uri.EscapeDataString(flockCode)}";

                return await httpClient.GetAsync($"{ApiAddress}/GetAllByFlock?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<FlockLiftingRequestDTO> GetByIdAsync(long id)
        {
            try
            {
                string queryString = "";
                // The id travels under the SiteId query key, e.g. id 42 gives GetById?SiteId=42.
                queryString += $"SiteId={id}";

                return await httpClient.GetAsync($"{ApiAddress}/GetById?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<FlockLiftingRequestDTO> CreateNewFlockLiftingRequest(FlockLiftingRequestDTO newFlockLiftingRequest)
        {
            try
            {
                var response = await httpClient.PostAsync($"{ApiAddress}/CreateNewFlockLiftingRequest", newFlockLiftingRequest);

                // Only an exact 200 counts as success. 201, 204 and all error statuses fall to the
                // else branch.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await response.Content.ReadFromJsonAsync<FlockLiftingRequestDTO>();
                }
                else
                {
                    // An Id of -1 marks a create the server did not accept, so callers can test
                    // the result without catching anything.
                    return new FlockLiftingRequestDTO()
                    {
                        Id = -1
                    };
                }
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<FlockLiftingRequestDTO> UpdateFlockLiftingRequest(FlockLiftingRequestDTO updateFlockLiftingRequest)
        {
            try
            {
                var response = await httpClient.PostAsync($"{ApiAddress}/UpdateFlockLiftingRequest", updateFlockLiftingRequest);

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await response.Content.ReadFromJsonAsync<FlockLiftingRequestDTO>();
                }
                else
                {
                    // On any non-200 status, the caller's own object comes back unchanged rather
                    // than data from the server.
                    return updateFlockLiftingRequest;
                }
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        #endregion Methods
    }
}
