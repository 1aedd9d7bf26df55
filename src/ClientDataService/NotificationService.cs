/*
 * Client-side access to the api/Notifications endpoints: paged and pending lists, several
 * server-side counts, and marking one or all notifications as read. The count and pending methods
 * append an empty query string to the endpoint path and return what the typed client yields. The
 * two write methods post to the server and then raise the state manager's notification-read event
 * in a finally block. As a result, subscribed components refresh after every attempt, whether it
 * succeeded, got a non-200 status or threw.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.SystemCore;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService
{
    public class NotificationService : INotificationService
    {
        #region Fields

        private TellerioHttpClient<Notification> httpClient;
        /// <summary>
        /// Serves as the guard in the paged read and as the event source for the read-state updates
        /// below.
        /// </summary>
        private IStateManagment stateManagment;
        private const string ApiAddress = "api/Notifications";

        #endregion Fields

        #region Constructors

        public NotificationService(TellerioHttpClient<Notification> _httpClient, IStateManagment _stateManagment)
        {
            this.httpClient = _httpClient;
            this.stateManagment = _stateManagment;
        }

        #endregion Constructors

        #region Methods

        public async Task<List<Notification>> GetAllWithPages(PagingParameter pagingParameter)
        {
            try
            {
                // With no state manager, the page comes back empty and the server is not called.
                if (stateManagment == null)
                {
                    return await Task.FromResult(new List<Notification>());
                }
                string queryString = pagingParameter.ToQueryString;

                return await httpClient.GetListAsync($"{ApiAddress}/GetAllWithPages?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<long> GetCount()
        {
            try
            {
                // The query is empty, so the request URL ends in a bare question mark, e.g.
                // api/Notifications/GetCount?.
                string queryString = "";
                queryString ??= "";

                return await httpClient.GetCountAsync($"{ApiAddress}/GetCount?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }
        /// <summary>
        /// This hits the Count endpoint rather than GetCount. Both return whatever the typed client
        /// parses as a count.
        /// </summary>
        public async Task<long> Count()
        {
            try
            {
                string queryString = "";
                queryString ??= "";

                return await httpClient.GetCountAsync($"{ApiAddress}/Count?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        /// <summary>
        /// The server counts the pending notifications; nothing is filtered on the client.
        /// </summary>
        public async Task<long> GetNotificationPendingCount()
        {
            try
            {
                string queryString = "";
                queryString ??= "";
                return await httpClient.GetCountAsync($"{ApiAddress}/GetNotificationPendingCount?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<List<Notification>> GetNotificationPendingList()
        {
            try
            {
                string queryString = "";
                queryString ??= "";
                // Fetches the pending notifications as a full list, with no paging values in the
                // query.
                return await httpClient.GetListAsync($"{ApiAddress}/GetNotificationPendingList?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }


        public async Task<long> GetAdminCount()
        {
            try
            {
                string queryString = "";
                queryString ??= "";
                return await httpClient.GetCountAsync($"{ApiAddress}/GetAdminCount?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<Notification> UpdateSelectedAsRead(Notification notification)
        {
            try
            {
                // Posts the whole notification object as the body of the update.
                var response = await httpClient.PostAsync($"{ApiAddress}/UpdateSelectedAsRead", notification);

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await response.Content.ReadFromJsonAsync<Notification>();
                }
                else
                {
                    // An Id of -1 tells the caller the reply was not 200.
                    return new Notification()
                    {
                        Id = -1
                    };
                }
            }
            catch (Exception bo)
            {
                throw bo;
            }
            finally
            {
                // This runs even when the post throws, so listeners to the notification-read event
                // refresh on every attempt.
                stateManagment.NotifyStateChangedNotification();
            }
        }

        public async Task<bool> UpdateAllAsRead()
        {
            try
            {
                // A default-constructed notification serves as the request body.
                Notification notification = new Notification();

                var response = await httpClient.PostAsync($"{ApiAddress}/UpdateAllAsRead", notification);

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await response.Content.ReadFromJsonAsync<bool>();
                }
                else
                {
                    // Any non-200 status yields true without reading the body.
                    return true;
                }
            }
            catch (Exception bo)
            {
                throw bo;
            }
            finally
            {
                stateManagment.NotifyStateChangedNotification();
            }
        }

        #endregion Methods
    }
}
