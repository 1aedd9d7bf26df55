/*
 * Client for flock closings at api/FlockClosing. It provides a count, a paged list, posting a new
 * closing, and asking the server to generate a closing for a flock code. The FlockClosing type
 * itself is sent and received; there is no separate DTO. Only the paged list checks the state
 * manager; the other calls always go to the HTTP client.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using static System.Net.WebRequestMethods;
using System.Net;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService
{
    public class FlockClosingService : IFlockClosingService
    {
        private IStateManagment? stateManagment;
        private TellerioHttpClient<FlockClosing>? httpClient;
        private const string ApiAddress = "api/FlockClosing";

        public FlockClosingService(TellerioHttpClient<FlockClosing>? _httpClient, IStateManagment? _stateManagment)
        {
            httpClient = _httpClient;
            stateManagment = _stateManagment;
        }
        public async Task<long> GetCount()
        {
            try
            {
                return await httpClient!.GetCountAsync($"api/FlockClosing/Count");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<List<FlockClosing>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                // With no state manager this returns an empty list without a request.
                if (stateManagment == null) return await Task.FromResult(new List<FlockClosing>());
                var queryStringParam = pagingInvoiceParameter.ToQueryString;
                return await httpClient!.GetListAsync($"api/FlockClosing/GetAll?{queryStringParam}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
		public async Task<FlockClosing> CreateFlockClosing(FlockClosing businessObject)
		{
			try
			{
				var result = await httpClient!.PostAsync("api/FlockClosing/CreateFlockClosing", businessObject);
                // A 200 response body becomes the returned closing; any other status yields a
                // marker object with Id -1.
                if (result.StatusCode == HttpStatusCode.OK)
					return (await result.Content.ReadFromJsonAsync<FlockClosing>())!;
				return new FlockClosing { Id = -1 };
			}
			catch (Exception ex)
			{
				throw;
			}
		}
        public async Task<FlockClosing> GenerateByFlockCode(string flockCode)
        {
            try
            {
                // Uri.EscapeDataString stops reserved characters from breaking the query: "A B/1"
                // is sent as "A%20B%2F1". A null flockCode makes it throw ArgumentNullException,
                // which the catch rethrows.
                string query = "api/FlockClosing/GenerateByFlockCode?flockCode=" + Uri.EscapeDataString(flockCode);
                return await httpClient!.GetAsync(query);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
