/*
 * Wraps the api/SubscriptionOption endpoints. It lists options by paging, fetches one by id,
 * filters by a published flag, and posts insert/update and popular-flag changes. The reads build a
 * relative URI and use the typed client's GetListAsync or GetAsync. The two write methods post the
 * DTO and return the server's DTO on status 200, or a DTO with Id -1 on any other status. Only
 * GetAllAsync looks at the injected state manager, and it short-circuits to an empty list when
 * that manager is null.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Subscriptions;
using System.Net;
using System.Net.Http.Json;
using System.Net.Http.Headers;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// SubscriptionOption client service.
    /// </summary>
    public class SubscriptionOptionService : ISubscriptionOptionService
    {
        TellerioHttpClient<SubscriptionOptionDTO> httpClient;
        /// <summary>
        /// Read only by the null test in GetAllAsync.
        /// </summary>
        IStateManagment stateManagment;

        private const string ApiAddress = "api/SubscriptionOption";
        /// <summary>
        /// SubscriptionOption client service.
        /// </summary>
        /// <param name="_httpClient"></param>
        /// <param name="_stateManagment"></param>
        public SubscriptionOptionService(TellerioHttpClient<SubscriptionOptionDTO> _httpClient, IStateManagment _stateManagment)
        {
            this.httpClient = _httpClient;
            this.stateManagment = _stateManagment;
        }

        /// <summary>
        /// Get the list of all the subscriptionOption
        /// </summary>
        /// <param name="pagingParameter"></param>
        /// <returns></returns>
        public async Task<List<SubscriptionOptionDTO>> GetAllAsync(PagingParameter pagingParameter)
        {
            try
            {
                if (this.stateManagment == null)
                {
                    // With a null state manager the method returns an empty list and sends no
                    // request.
                    return await Task.FromResult(new List<SubscriptionOptionDTO>());
                }

                string uri = $"{ApiAddress}/GetAll?";
                // Appended straight after the "?" already in uri.
                string QueryParameter = pagingParameter.ToQueryString;

                uri = uri + QueryParameter;

                return await httpClient.GetListAsync(uri);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Gets the specified subscriptionOption by id.
        /// </summary>
        /// <param name="subscriptionOptionId"></param>
        /// <returns></returns>
        public async Task<SubscriptionOptionDTO> GetByIdAsync(long subscriptionOptionId)
        {
            try
            {
                //  Create query string
                string QueryString = "";
                //  Option Id
                QueryString = QueryString + $"subscriptionOptionId={subscriptionOptionId}";

                string uri = $"{ApiAddress}/GetById?{QueryString}";
                return await httpClient.GetAsync(uri);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Gets the subscriptionOptions by their published flag.
        /// </summary>
        /// <param name="isPublished"></param>
        /// <returns></returns>
        public async Task<List<SubscriptionOptionDTO>> GetByPublishedAsync(bool? isPublished)
        {
            try
            {
                //  Create query string
                string QueryString = "";
                //  Published flag
#pragma warning disable CS8629 // Nullable value type may be null.
                QueryString = QueryString + $"isPublished={isPublished}";
#pragma warning restore CS8629 // Nullable value type may be null.

                string uri = $"{ApiAddress}/GetByPublished?{QueryString}";
                // The filter can match several options, so the result is read as a list.
                return await httpClient.GetListAsync(uri);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Insert new subscriptionOption or update existing subscriptionOption
        /// </summary>
        /// <param name="subscriptionOptionDTO"></param>
        /// <returns></returns>
        public async Task<SubscriptionOptionDTO> InsertUpdateSubscriptionOption(SubscriptionOptionDTO subscriptionOptionDTO)
        {
            try
            {
                string uri = $"{ApiAddress}/InsertUpdateSubscriptionOption";
                HttpResponseMessage httpResponse = await httpClient.PostAsync(uri, subscriptionOptionDTO);
                // Only status 200 counts as success; anything else returns the Id -1 marker.
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<SubscriptionOptionDTO>();
                }
                else
                {
                    // Id -1 marks a failed insert or update; callers check for it instead of
                    // catching an exception.
                    return new SubscriptionOptionDTO { Id = -1 };
                }
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Update the subscriptionOption popular flag
        /// </summary>
        /// <param name="subscriptionOptionDTO"></param>
        /// <returns></returns>
        public async Task<SubscriptionOptionDTO> UpdatePopularSubscriptionOption(SubscriptionOptionDTO subscriptionOptionDTO)
        {
            try
            {
                // Uses the same DTO and the same Id -1 convention as
                // InsertUpdateSubscriptionOption; only the action differs.
                string uri = $"{ApiAddress}/UpdatePopularSubscriptionOption";
                HttpResponseMessage httpResponse = await httpClient.PostAsync(uri, subscriptionOptionDTO);
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<SubscriptionOptionDTO>();
                }
                else
                {
                    // Non-200 responses again return the Id -1 marker.
                    return new SubscriptionOptionDTO { Id = -1 };
                }
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
    }
}
