/*
 * Fetches paged subscription summaries. GetAllSubscriptionSummaryAsync appends the paging query to
 * the GetAllSubscriptionSummary action and returns the typed client's list of
 * SubscriptionSummaryDTO. Its base path is "api/Subscription", the same one SubscriptionService
 * uses, with a different action and result type. When the injected state manager is null it
 * returns an empty list without sending a request.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Subscriptions;
using System.Net.Http.Json;
using System.Net.Http.Headers;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// SubscriptionSummary client service.
    /// </summary>
    public class SubscriptionSummaryService : ISubscriptionSummaryService
    {
        TellerioHttpClient<SubscriptionSummaryDTO> httpClient;
        /// <summary>
        /// Read only by the null test in GetAllSubscriptionSummaryAsync.
        /// </summary>
        IStateManagment stateManagment;

        /// <summary>
        /// This base path is the same as SubscriptionService's, so the action name alone separates
        /// the summary request from the subscription list.
        /// </summary>
        private const string ApiAddress = "api/Subscription";
        /// <summary>
        /// SubscriptionSummary client service.
        /// </summary>
        /// <param name="_httpClient"></param>
        /// <param name="_stateManagment"></param>
        public SubscriptionSummaryService(TellerioHttpClient<SubscriptionSummaryDTO> _httpClient, IStateManagment _stateManagment)
        {
            this.httpClient = _httpClient;
            this.stateManagment = _stateManagment;
        }

        /// <summary>
        /// Get the list of all the subscription summaries
        /// </summary>
        /// <param name="pagingParameter"></param>
        /// <returns></returns>
        public async Task<List<SubscriptionSummaryDTO>> GetAllSubscriptionSummaryAsync(PagingParameter pagingParameter)
        {
            try
            {
                if (this.stateManagment == null)
                {
                    // With a null state manager the method returns an empty list and sends no
                    // request.
                    return await Task.FromResult(new List<SubscriptionSummaryDTO>());
                }

                // The URI ends in "?", so the paging query from ToQueryString follows it directly.
                string uri = $"{ApiAddress}/GetAllSubscriptionSummary?";
                string QueryParameter = pagingParameter.ToQueryString;

                uri = uri + QueryParameter;

                return await httpClient.GetListAsync(uri);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
    }
}
