/*
 * Wraps the api/SubscriptionLedgerSummary endpoints. It reads summaries by paging, by id or by
 * user through the typed client's GetListAsync and GetAsync. It posts purchased and consumed
 * updates to two separate actions, and each reads the response body itself. Both write methods
 * return the server's DTO on status 200 and a DTO with Id -1 otherwise. Only GetAllAsync looks at
 * the injected state manager, and it returns an empty list when that manager is null.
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
    /// SubscriptionLedgerSummary client service.
    /// </summary>
    public class SubscriptionLedgerSummaryService : ISubscriptionLedgerSummaryService
    {
        TellerioHttpClient<SubscriptionLedgerSummaryDTO> httpClient;
        /// <summary>
        /// Read only by the null test in GetAllAsync.
        /// </summary>
        IStateManagment stateManagment;

        private const string ApiAddress = "api/SubscriptionLedgerSummary";
        /// <summary>
        /// SubscriptionLedgerSummary client service.
        /// </summary>
        /// <param name="_httpClient"></param>
        /// <param name="_stateManagment"></param>
        public SubscriptionLedgerSummaryService(TellerioHttpClient<SubscriptionLedgerSummaryDTO> _httpClient, IStateManagment _stateManagment)
        {
            this.httpClient = _httpClient;
            this.stateManagment = _stateManagment;
        }

        /// <summary>
        /// Get the list of all the subscriptionLedgerSummary
        /// </summary>
        /// <param name="pagingParameter"></param>
        /// <returns></returns>
        public async Task<List<SubscriptionLedgerSummaryDTO>> GetAllAsync(PagingParameter pagingParameter)
        {
            try
            {
                if (this.stateManagment == null)
                {
                    // With a null state manager the method returns an empty list and sends no
                    // request.
                    return await Task.FromResult(new List<SubscriptionLedgerSummaryDTO>());
                }

                string uri = $"{ApiAddress}/GetAll?";
                // Appended directly after the trailing "?" already in uri.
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
        /// Gets the specified subscriptionLedgerSummary by id.
        /// </summary>
        /// <param name="SubscriptionLedgerSummaryId"></param>
        /// <returns></returns>
        public async Task<SubscriptionLedgerSummaryDTO> GetByIdAsync(long SubscriptionLedgerSummaryId)
        {
            try
            {
                //  Create query string
                string QueryString = "";
                //  Ledger summary Id
                QueryString = QueryString + $"SubscriptionLedgerSummaryId={SubscriptionLedgerSummaryId}";

                string uri = $"{ApiAddress}/GetById?{QueryString}";
                return await httpClient.GetAsync(uri);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Get the subscriptionLedgerSummary of the user
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public async Task<SubscriptionLedgerSummaryDTO> GetByUserIdAsync(string userId)
        {
            try
            {
                //  Create query string
                string QueryString = "";
                //  User Id
                QueryString += "userId=" + userId;

                string uri = $"{ApiAddress}/GetByUserId?{QueryString}";
                // Unlike the ledger service's user lookup, this calls GetAsync and returns one
                // summary DTO for the user, not a list.
                return await httpClient.GetAsync(uri);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Update the purchased details
        /// </summary>
        /// <param name="SubscriptionLedgerSummaryDTO"></param>
        /// <returns></returns>
        public async Task<SubscriptionLedgerSummaryDTO> InsertUpdatePurchased(SubscriptionLedgerSummaryDTO SubscriptionLedgerSummaryDTO)
        {
            try
            {
                // Purchased and consumed updates go to separate actions but take the same DTO type
                // and handle the result the same way.
                string uri = $"{ApiAddress}/InsertUpdatePurchased";
                HttpResponseMessage httpResponse = await httpClient.PostAsync(uri, SubscriptionLedgerSummaryDTO);
                // Any status other than exactly 200 is treated as failure.
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<SubscriptionLedgerSummaryDTO>();
                }
                else
                {
                    // Id -1 is the failure marker the caller must check for.
                    return new SubscriptionLedgerSummaryDTO { Id = -1 };
                }
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Update the consumed details
        /// </summary>
        /// <param name="SubscriptionLedgerSummaryDTO"></param>
        /// <returns></returns>
        public async Task<SubscriptionLedgerSummaryDTO> InsertUpdateConsumed(SubscriptionLedgerSummaryDTO SubscriptionLedgerSummaryDTO)
        {
            try
            {
                // Companion to InsertUpdatePurchased; only the action name differs.
                string uri = $"{ApiAddress}/InsertUpdateConsumed";
                HttpResponseMessage httpResponse = await httpClient.PostAsync(uri, SubscriptionLedgerSummaryDTO);
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<SubscriptionLedgerSummaryDTO>();
                }
                else
                {
                    // Same Id -1 failure marker as the purchased update.
                    return new SubscriptionLedgerSummaryDTO { Id = -1 };
                }
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
    }
}
