/*
 * Wraps the api/UserActivity endpoints for the client. It offers a total count through the typed
 * client's GetCountAsync and a paged list of UserActivity records through GetListAsync. Both build
 * a relative URI from ApiAddress. The paged list returns an empty list without a request when the
 * injected state manager is null, while the count is always requested.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Extensions;
using ValriRex.Shared.Models;
using ValriRex.Shared.Models.Dashboard;
using ValriRex.Shared.Models.RequestFeatures;
using System.Net.Http.Json;
using System.Net.Http.Headers;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// UserActivity client service.
    /// </summary>
    public class UserActivityService : IUserActivityService
    {
        TellerioHttpClient<UserActivity> httpClient;
        /// <summary>
        /// Read only by the null test in GetAllWithPagesAsync.
        /// </summary>
        IStateManagment stateManagment;

        private const string ApiAddress = "api/UserActivity";
        /// <summary>
        /// UserActivity client service.
        /// </summary>
        /// <param name="_httpClient"></param>
        /// <param name="_stateManagment"></param>
        public UserActivityService(TellerioHttpClient<UserActivity> _httpClient, IStateManagment _stateManagment)
        {
            this.httpClient = _httpClient;
            this.stateManagment = _stateManagment;
        }

        /// <summary>
        /// Get the count of all the user activity.
        /// </summary>
        /// <returns></returns>
        public async Task<long> GetCount()
        {
            try
            {
                string uri = $"{ApiAddress}/Count";
                // The count request is sent without any state-manager test.
                return await httpClient.GetCountAsync(uri);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Get the list of all the user activity
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        public async Task<List<UserActivity>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (this.stateManagment == null)
                {
                    // With a null state manager the method returns an empty list and sends no
                    // request.
                    return await Task.FromResult(new List<UserActivity>());
                }

                string uri = $"{ApiAddress}/GetAll?";
                // uri already ends in "?", so the paging query is appended directly after it.
                string QueryParameter = pagingInvoiceParameter.ToQueryString;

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
