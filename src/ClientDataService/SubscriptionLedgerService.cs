/*
 * Wraps the api/SubscriptionLedger endpoints. The read methods build a relative URI and call the
 * typed client's GetListAsync or GetAsync. InsertUpdateSubscriptionLedger posts a DTO and reads
 * the response itself. One action serves both insert and update. A failed POST is reported as a
 * DTO whose Id is -1, not as an exception. Only GetAllAsync uses the injected state manager, and
 * it returns an empty list when that manager is null.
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
    /// SubscriptionLedger client service.
    /// </summary>
    public class SubscriptionLedgerService : ISubscriptionLedgerService
    {
        TellerioHttpClient<SubscriptionLedgerDTO> httpClient;
        /// <summary>
        /// Read only by the null test in GetAllAsync.
        /// </summary>
        IStateManagment stateManagment;

        private const string ApiAddress = "api/SubscriptionLedger";
        /// <summary>
        /// SubscriptionLedger client service.
        /// </summary>
        /// <param name="_httpClient"></param>
        /// <param name="_stateManagment"></param>
        public SubscriptionLedgerService(TellerioHttpClient<SubscriptionLedgerDTO> _httpClient, IStateManagment _stateManagment)
        {
            this.httpClient = _httpClient;
            this.stateManagment = _stateManagment;
        }

        /// <summary>
        /// Get the list of all the subscriptionLedger
        /// </summary>
        /// <param name="pagingParameter"></param>
        /// <returns></returns>
        public async Task<List<SubscriptionLedgerDTO>> GetAllAsync(PagingParameter pagingParameter)
        {
            try
            {
                if (this.stateManagment == null)
                {
                    // With a null state manager the method returns an empty list and makes no
                    // network call.
                    return await Task.FromResult(new List<SubscriptionLedgerDTO>());
                }

                string uri = $"{ApiAddress}/GetAll?";
                // Appended straight after the "?" that uri already ends with.
                string QueryParameter = pagingParameter.ToQueryString;

                uri = uri + QueryParameter;

                return await httpClient.GetListAsync(uri);
            }
            catch (Exception eX)
            {
                // The caught exception is thrown again, so callers see every failure from the HTTP
                // call.
                throw eX;
            }
        }

        /// <summary>
        /// Gets the specified subscriptionLedger by id.
        /// </summary>
        /// <param name="SubscriptionLedgerId"></param>
        /// <returns></returns>
        public async Task<SubscriptionLedgerDTO> GetByIdAsync(long SubscriptionLedgerId)
        {
            try
            {
                //  Create query string
                string QueryString = "";
                //  Ledger Id
                QueryString = QueryString + $"SubscriptionLedgerId={SubscriptionLedgerId}";

                string uri = $"{ApiAddress}/GetById?{QueryString}";
                return await httpClient.GetAsync(uri);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Get subscriptionLedger by userId
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public async Task<List<SubscriptionLedgerDTO>> GetByUserIdAsync(string userId)
        {
            try
            {
                //  Create query string
                string QueryString = "";
                //  User Id
                QueryString += "userId=" + userId;

                string uri = $"{ApiAddress}/GetByUserId?{QueryString}";
                // Uses GetListAsync, so a user lookup returns a list of ledger DTOs rather than a
                // single one.
                return await httpClient.GetListAsync(uri);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Insert new subscriptionLedger or update existing subscriptionLedger
        /// </summary>
        /// <param name="subscriptionLedgerDTO"></param>
        /// <returns></returns>
        public async Task<SubscriptionLedgerDTO> InsertUpdateSubscriptionLedger(SubscriptionLedgerDTO subscriptionLedgerDTO)
        {
            try
            {
                string uri = $"{ApiAddress}/InsertUpdateSubscriptionLedger";
                HttpResponseMessage httpResponse = await httpClient.PostAsync(uri, subscriptionLedgerDTO);
                // Only status 200 counts as success; every other status leads to the sentinel
                // below.
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<SubscriptionLedgerDTO>();
                }
                else
                {
                    // An Id of -1 marks failure, so callers must check for it before using the
                    // returned object.
                    return new SubscriptionLedgerDTO { Id = -1 };
                }
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
    }
}
