/*
 * Client for the feed-brand routes under api/feedbrands. It offers plain and admin counts, full
 * and active lists (each also paged), lookup by id, and create, update and delete. Non-admin list
 * queries return an empty list with no request when the state manager is null; counts, admin
 * queries and lookups never check it. Create and Update read the server's JSON copy only on status
 * 200 and otherwise return a fallback object.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using static System.Net.WebRequestMethods;
using System.Net;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService
{
    public class FeedBrandService : IFeedBrandService
    {
        private IStateManagment? stateManagment;
        private TellerioHttpClient<FeedBrandDTO>? httpClient;
        private const string ApiAddress = "api/feedbrands";

        /// <summary>
        /// Nulls are accepted for both dependencies; the null-forgiving operator in each method
        /// only silences the compiler and does not check anything.
        /// </summary>
        public FeedBrandService(TellerioHttpClient<FeedBrandDTO>? _httpClient, IStateManagment? _stateManagment)
        {
            httpClient = _httpClient;
            stateManagment = _stateManagment;
        }
        public async Task<long> GetCount()
        {
            try
            {
                // No state-manager guard here, so counts are requested even when list queries
                // would short-circuit.
                return await httpClient!.GetCountAsync($"api/feedbrands/Count");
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
                return await httpClient!.GetCountAsync($"api/feedbrands/AdminCount");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<List<FeedBrandDTO>> GetAll()
        {
            try
            {
                // A missing state manager gives an empty list, which callers cannot tell apart
                // from a server with no brands.
                if (stateManagment == null) return await Task.FromResult(new List<FeedBrandDTO>());
                return await httpClient!.GetListAsync($"api/feedbrands/GetAll");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<List<FeedBrandDTO>> GetAllActive()
        {
            try
            {
                if (stateManagment == null) return await Task.FromResult(new List<FeedBrandDTO>());
                return await httpClient!.GetListAsync($"api/feedbrands/GetAllActive");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<List<FeedBrandDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (stateManagment == null) return await Task.FromResult(new List<FeedBrandDTO>());
                // The paging object's query text is appended after "?" as it is, with no added
                // escaping.
                var queryStringParam = pagingInvoiceParameter.ToQueryString;
                return await httpClient!.GetListAsync($"api/feedbrands/GetAllWihPaging?{queryStringParam}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<List<FeedBrandDTO>> GetAllActiveWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (stateManagment == null) return await Task.FromResult(new List<FeedBrandDTO>());
                var queryStringParam = pagingInvoiceParameter.ToQueryString;
                return await httpClient!.GetListAsync($"api/feedbrands/GetAllActiveWithPaging?{queryStringParam}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<List<FeedBrandDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                var queryStringParam = pagingInvoiceParameter.ToQueryString;
                // The admin paged query always reaches the server; it skips the state-manager
                // check made by the other paged queries.
                return await httpClient!.GetListAsync($"api/feedbrands/AdminGetAll?{queryStringParam}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public async Task<FeedBrandDTO> GetByIdAsync(long id)
        {
            try
            {
                string param = "";
                // For id 15 this becomes "api/feedbrands/GetById?Id=15"; a long needs no URL
                // escaping.
                param += $"Id={id}";
                return await httpClient!.GetAsync($"api/feedbrands/GetById?{param}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<FeedBrandDTO> AdminGetByIdAsync(long id)
        {
            try
            {
                string param = $"Id={id}";
                return await httpClient!.GetAsync($"api/feedbrands/AdminGetById?{param}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<FeedBrandDTO> Create(FeedBrandDTO businessObjecdt)
        {
            try
            {
                var result = await httpClient!.PostAsync("api/feedbrands/Create", businessObjecdt);
                // Success is exactly HttpStatusCode.OK; any other status code, including other 2xx
                // codes, is treated as failure.
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    return (await result.Content.ReadFromJsonAsync<FeedBrandDTO>())!;
                }
                // Check for Id -1 before treating the result as a saved brand.
                return new FeedBrandDTO { Id = -1 };
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<FeedBrandDTO> Update(FeedBrandDTO businessObjecdt)
        {
            try
            {
                var result = await httpClient!.PostAsync("api/feedbrands/Update", businessObjecdt);
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    return (await result.Content.ReadFromJsonAsync<FeedBrandDTO>())!;
                }
                // A failed update hands back the caller's unsaved object, not an error.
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
                // For Id 4 the route is "api/feedbrands/Delete?Id=4"; the response body is read as
                // a JSON boolean whatever the status code.
                var response = await httpClient!.DeleteAsync($"{ApiAddress}/Delete?Id={Id}");
                return await response.Content.ReadFromJsonAsync<bool>();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

    }
}
