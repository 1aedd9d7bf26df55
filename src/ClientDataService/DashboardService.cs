/*
 * Fetches home-dashboard data from api/Dashboard: a total count, and a paged HomeDashboardView
 * returned as one object rather than a list. Without a state manager the paged call returns an
 * empty view and sends nothing; the count call has no such guard.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.Dashboard;
using ValriRex.Shared.Models.RequestFeatures;
using static System.Net.WebRequestMethods;
using System.Net;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService
{
    public class DashboardService : IDashboardService
    {
        private IStateManagment? stateManagment;
        private TellerioHttpClient<HomeDashboardView>? httpClient;
        private const string ApiAddress = "api/Dashboard";

        public DashboardService(TellerioHttpClient<HomeDashboardView>? _httpClient, IStateManagment? _stateManagment)
        {
            httpClient = _httpClient;
            stateManagment = _stateManagment;
        }
        public async Task<long> GetCount()
        {
            try
            {
                return await httpClient!.GetCountAsync($"api/Dashboard/Count");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<HomeDashboardView> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                // Callers must handle a view whose properties all hold their default values,
                // because that is what this empty path returns.
                if (stateManagment == null) return await Task.FromResult(new HomeDashboardView());
                var queryStringParam = pagingInvoiceParameter.ToQueryString;
                // Because this uses GetAsync, the result is a single view object even though
                // paging parameters are sent.
                return await httpClient!.GetAsync($"api/Dashboard/GetAll?{queryStringParam}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        
    }
}
