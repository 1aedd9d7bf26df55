/*
 * Wraps the api/Subscription endpoints. It lists subscriptions by paging, fetches one by id, lists
 * a user's subscriptions, counts a user's free subscriptions, and posts three kinds of update. The
 * reads build a relative URI and call the typed client's GetListAsync, GetAsync or GetCountAsync.
 * The three POST methods each check for status 200 and return either the server's DTO or a DTO
 * with Id -1. Only GetAllAsync consults the injected state manager, and it returns an empty list
 * when that manager is null.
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
    /// Subscription client service.
    /// </summary>
    public class SubscriptionService : ISubscriptionService
    {
        TellerioHttpClient<SubscriptionDTO> httpClient;
        /// <summary>
        /// Read only by the null test in GetAllAsync.
        /// </summary>
        IStateManagment stateManagment;

        private const string ApiAddress = "api/Subscription";
        /// <summary>
        /// Subscription client service.
        /// </summary>
        /// <param name="_httpClient"></param>
        /// <param name="_stateManagment"></param>
        public SubscriptionService(TellerioHttpClient<SubscriptionDTO> _httpClient, IStateManagment _stateManagment)
        {
            this.httpClient = _httpClient;
            this.stateManagment = _stateManagment;
        }

        /// <summary>
        /// Get the list of all the subscription
        /// </summary>
        /// <param name="pagingParameter"></param>
        /// <returns></returns>
        public async Task<List<SubscriptionDTO>> GetAllAsync(PagingParameter pagingParameter)
        {
            try
            {
                if (this.stateManagment == null)
                {
                    // With a null state manager the method returns an empty list and makes no
                    // request.
                    return await Task.FromResult(new List<SubscriptionDTO>());
                }

                string uri = $"{ApiAddress}/GetAll?";
                // Appended directly after the trailing "?" already in uri.
                string QueryParameter = pagingParameter.ToQueryString;

                uri = uri + QueryParameter;

                return await httpClient.GetListAsync(uri);
            }
            catch (Exception eX)
            {
                // The caught exception is thrown again to the caller without any handling.
                throw eX;
            }
        }

        /// <summary>
        /// Gets the specified subscription by id.
        /// </summary>
        /// <param name="subscriptionId"></param>
        /// <returns></returns>
        public async Task<SubscriptionDTO> GetByIdAsync(long subscriptionId)
        {
            try
            {
                //  Create query string
                string QueryString = "";
                //  Subscription Id
                QueryString = QueryString + $"subscriptionId={subscriptionId}";

                string uri = $"{ApiAddress}/GetById?{QueryString}";
                return await httpClient.GetAsync(uri);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Gets the specified subscription by userId.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public async Task<List<SubscriptionDTO>> GetByUserIdAsync(string userId)
        {
            try
            {
                //  Create query string
                string QueryString = "";
                // Example: userId "abc" gives "userId=abc".
                QueryString += "userId=" + userId;

                string uri = $"{ApiAddress}/GetByUserId?{QueryString}";
                // A user can match several subscriptions, so the result is read through
                // GetListAsync.
                return await httpClient.GetListAsync(uri);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Gets the count of free subscriptions by userId.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public async Task<long> GetFreeSubscriptionCountByUserIdAsync(string userId)
        {
            try
            {
                //  Create query string
                string QueryString = "";
                // Builds the same userId query as GetByUserIdAsync, sent to a different action.
                QueryString += "userId=" + userId;

                string uri = $"{ApiAddress}/GetFreeSubscriptionCountByUserId?{QueryString}";
                // GetCountAsync returns the count as a long rather than a list of DTOs.
                return await httpClient.GetCountAsync(uri);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Insert new subscription or update existing subscription
        /// </summary>
        /// <param name="subscriptionDTO"></param>
        /// <returns></returns>
        public async Task<SubscriptionDTO> InsertUpdateSubscription(SubscriptionDTO subscriptionDTO)
        {
            try
            {
                string uri = $"{ApiAddress}/InsertUpdateSubscription";
                HttpResponseMessage httpResponse = await httpClient.PostAsync(uri, subscriptionDTO);
                // Only status 200 counts as success here and in the two update methods below.
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<SubscriptionDTO>();
                }
                else
                {
                    // Id -1 is the failure marker; callers check for it instead of catching an
                    // exception.
                    return new SubscriptionDTO { Id = -1 };
                }
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Update the subscription status
        /// </summary>
        /// <param name="subscriptionDTO"></param>
        /// <returns></returns>
        public async Task<SubscriptionDTO> UpdateSubscriptionStatus(SubscriptionDTO subscriptionDTO)
        {
            try
            {
                // Posts the whole DTO to change its status, using the same success rule and
                // failure marker as InsertUpdateSubscription.
                string uri = $"{ApiAddress}/UpdateSubscriptionStatus";
                HttpResponseMessage httpResponse = await httpClient.PostAsync(uri, subscriptionDTO);
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<SubscriptionDTO>();
                }
                else
                {
                    return new SubscriptionDTO { Id = -1 };
                }
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Update upload file on subscription
        /// </summary>
        /// <param name="subscriptionDTO"></param>
        /// <returns></returns>
        public async Task<SubscriptionDTO> UpdateUploadFileName(SubscriptionDTO subscriptionDTO)
        {
            try
            {
                // Posts the whole DTO to record the upload file name; the response is handled the
                // same way as the other updates.
                string uri = $"{ApiAddress}/UpdateUploadFileName";
                HttpResponseMessage httpResponse = await httpClient.PostAsync(uri, subscriptionDTO);
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<SubscriptionDTO>();
                }
                else
                {
                    // A non-200 response gives the Id -1 marker.
                    return new SubscriptionDTO { Id = -1 };
                }
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
    }
}
