/*
 * Client for per-day medicine records at api/FlockDayMedicine. It provides counts, full and paged
 * lists, lookup by id, and create and update through the typed HTTP client. List queries return an
 * empty list without a request when no state manager was supplied; counts and lookup never check
 * it. Create posts to CreateNewFlockDayMedicine and Update to UpdateFlockDayMedicine, and both
 * read the server's copy only on status 200.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using static System.Net.WebRequestMethods;
using System.Net;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService
{
    public class FlockDayMedicineService : IFlockDayMedicineService
    {
        private IStateManagment? stateManagment;
        private TellerioHttpClient<FlockDayMedicineDTO>? httpClient;
        private const string ApiAddress = "api/FlockDayMedicine";

        public FlockDayMedicineService(TellerioHttpClient<FlockDayMedicineDTO>? _httpClient, IStateManagment? _stateManagment)
        {
            httpClient = _httpClient;
            stateManagment = _stateManagment;
        }
        public async Task<long> GetCount()
        {
            try
            {
                // Count and AdminCount are separate routes; neither depends on the state manager.
                return await httpClient!.GetCountAsync($"api/FlockDayMedicine/Count");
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
                return await httpClient!.GetCountAsync($"api/FlockDayMedicine/AdminCount");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<List<FlockDayMedicineDTO>> GetAll()
        {
            try
            {
                // An empty list from this guard looks the same to callers as a server that holds
                // no records.
                if (stateManagment == null) return await Task.FromResult(new List<FlockDayMedicineDTO>());
                return await httpClient!.GetListAsync($"api/FlockDayMedicine/GetAll");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
      
        public async Task<List<FlockDayMedicineDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (stateManagment == null) return await Task.FromResult(new List<FlockDayMedicineDTO>());
                var queryStringParam = pagingInvoiceParameter.ToQueryString;
                // The paged route is GetAllWithPaging; route names differ between these clients,
                // so each must match its own controller rather than being copied across files.
                return await httpClient!.GetListAsync($"api/FlockDayMedicine/GetAllWithPaging?{queryStringParam}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
      

        public async Task<FlockDayMedicineDTO> GetByIdAsync(long id)
        {
            try
            {
                string param = "";
                param += $"Id={id}";
                // For id 3 this requests "api/FlockDayMedicine/GetById?Id=3".
                return await httpClient!.GetAsync($"api/FlockDayMedicine/GetById?{param}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        public async Task<FlockDayMedicineDTO> Create(FlockDayMedicineDTO businessObjecdt)
        {
            try
            {
                var result = await httpClient!.PostAsync("api/FlockDayMedicine/CreateNewFlockDayMedicine", businessObjecdt);
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    return (await result.Content.ReadFromJsonAsync<FlockDayMedicineDTO>())!;
                }
                // Id -1 marks a failed create; check for it before using the result as a saved
                // record.
                return new FlockDayMedicineDTO { Id = -1 };
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<FlockDayMedicineDTO> Update(FlockDayMedicineDTO businessObjecdt)
        {
            try
            {
                var result = await httpClient!.PostAsync("api/FlockDayMedicine/UpdateFlockDayMedicine", businessObjecdt);
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    return (await result.Content.ReadFromJsonAsync<FlockDayMedicineDTO>())!;
                }
                // When the update is not answered with 200, the caller's own object comes back, so
                // the result alone does not show whether the edit was saved.
                return businessObjecdt;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
       
    }
}
