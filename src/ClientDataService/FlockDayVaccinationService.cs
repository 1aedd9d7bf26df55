/*
 * Client for per-day vaccination records at api/FlockDayVaccination. It provides counts, full and
 * paged lists, lookup by id or by flock code, and create, update and delete through the typed HTTP
 * client. The full, paged and flock-code lists return an empty list without a request when the
 * state manager is null; counts and id lookup always send the request. Create and Update read the
 * server's JSON only on status 200, and Delete reads a boolean from the body.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using static System.Net.WebRequestMethods;
using System.Net;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService
{
    public class FlockDayVaccinationService : IFlockDayVaccinationService
    {
        private IStateManagment? stateManagment;
        private TellerioHttpClient<FlockDayVaccinationDTO>? httpClient;
        private const string ApiAddress = "api/FlockDayVaccination";

        public FlockDayVaccinationService(TellerioHttpClient<FlockDayVaccinationDTO>? _httpClient, IStateManagment? _stateManagment)
        {
            httpClient = _httpClient;
            stateManagment = _stateManagment;
        }
        public async Task<long> GetCount()
        {
            try
            {
                // Runs without any state-manager check; the catch rethrows with the stack trace
                // preserved.
                return await httpClient!.GetCountAsync($"api/FlockDayVaccination/Count");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<long> GetAdminCount()
        {
            try
            {
                return await httpClient!.GetCountAsync($"api/FlockDayVaccination/AdminCount");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<List<FlockDayVaccinationDTO>> GetAll()
        {
            try
            {
                // A null state manager makes this return an empty list immediately, with no HTTP
                // call.
                if (stateManagment == null) return await Task.FromResult(new List<FlockDayVaccinationDTO>());
                return await httpClient!.GetListAsync($"api/FlockDayVaccination/GetAll");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
      
        public async Task<List<FlockDayVaccinationDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (stateManagment == null) return await Task.FromResult(new List<FlockDayVaccinationDTO>());
                var queryStringParam = pagingInvoiceParameter.ToQueryString;
                // The paging object's query text goes after "?" exactly as ToQueryString produces
                // it.
                return await httpClient!.GetListAsync($"api/FlockDayVaccination/GetAllWithPaging?{queryStringParam}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
      

        public async Task<FlockDayVaccinationDTO> GetByIdAsync(long id)
        {
            try
            {
                string param = "";
                param += $"Id={id}";
                // For id 11 the URL is "api/FlockDayVaccination/GetById?Id=11".
                return await httpClient!.GetAsync($"api/FlockDayVaccination/GetById?{param}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public async Task<List<FlockDayVaccinationDTO>> GetByFlockCodeAsync(string flockCode)
        {
            try
            {
                // Like the other list queries, this returns an empty list before touching
                // flockCode when there is no state manager.
                if (stateManagment == null) return await Task.FromResult(new List<FlockDayVaccinationDTO>());
                string query = "";
                // The code is escaped, so "B 12" becomes "flockCode=B%2012". A null flockCode
                // makes EscapeDataString throw ArgumentNullException, which is rethrown.
                query = query + "flockCode=" + Uri.EscapeDataString(flockCode);
                return await httpClient!.GetListAsync($"api/FlockDayVaccination/GetByFlockCode?{query}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        public async Task<FlockDayVaccinationDTO> Create(FlockDayVaccinationDTO businessObjecdt)
        {
            try
            {
                var result = await httpClient!.PostAsync("api/FlockDayVaccination/CreateNewFlockDayVaccination", businessObjecdt);
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    return (await result.Content.ReadFromJsonAsync<FlockDayVaccinationDTO>())!;
                }
                // Anything but status 200 returns a marker with Id -1 instead of throwing.
                return new FlockDayVaccinationDTO { Id = -1 };
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<FlockDayVaccinationDTO> Update(FlockDayVaccinationDTO businessObjecdt)
        {
            try
            {
                var result = await httpClient!.PostAsync("api/FlockDayVaccination/UpdateFlockDayVaccination", businessObjecdt);
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    return (await result.Content.ReadFromJsonAsync<FlockDayVaccinationDTO>())!;
                }
                // On a non-OK status the unsaved input object is returned as if it were the
                // result.
                return businessObjecdt;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<bool> Delete(long Id)
        {
            try
            {
                // This client uses the DeleteFlockDayVaccination route, not Delete. For Id 9 it
                // calls "api/FlockDayVaccination/DeleteFlockDayVaccination?Id=9" and parses the
                // body as a boolean without checking the status code.
                var response = await httpClient!.DeleteAsync($"{ApiAddress}/DeleteFlockDayVaccination?Id={Id}");
                return await response.Content.ReadFromJsonAsync<bool>();

            }
            catch (Exception ex)
            {
                throw;
            }
        }

    }
}
