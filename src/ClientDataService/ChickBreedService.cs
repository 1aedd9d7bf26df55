/*
 * Wraps the chick-breed routes under api/chickbreeds. Each method builds a route string, hands it
 * to the injected typed HTTP client and returns a count, a list, one record or a success flag. The
 * state manager is never called; it is only checked for null, and when it is null the non-admin
 * list queries return an empty list without sending a request. Every request method catches and
 * rethrows, so client failures reach the caller unchanged.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using static System.Net.WebRequestMethods;
using System.Net;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService
{
    public class ChickBreedService : IChickBreedService
    {
        private IStateManagment? stateManagment;
        private TellerioHttpClient<ChickBreedDTO>? httpClient;
        /// <summary>
        /// Only Delete uses this constant; the other methods write the same prefix out in full, so
        /// a route change has to be made in both places.
        /// </summary>
        private const string ApiAddress = "api/chickbreeds";

        /// <summary>
        /// Either argument may be null. A null client is not rejected here and only fails when a
        /// method dereferences it past the null-forgiving operator.
        /// </summary>
        public ChickBreedService(TellerioHttpClient<ChickBreedDTO>? _httpClient, IStateManagment? _stateManagment)
        {
            httpClient = _httpClient;
            stateManagment = _stateManagment;
        }
        public async Task<long> GetCount()
        {
            try
            {
                // Count queries run whether or not a state manager is present; the bare throw in
                // the catch keeps the original stack trace.
                return await httpClient!.GetCountAsync($"api/chickbreeds/Count");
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
                return await httpClient!.GetCountAsync($"api/chickbreeds/AdminCount");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<List<ChickBreedDTO>> GetAll()
        {
            try
            {
                // With no state manager this returns an empty list and makes no HTTP call;
                // Task.FromResult only lets this path be awaited like the normal one.
                if (stateManagment == null) return await Task.FromResult(new List<ChickBreedDTO>());
                return await httpClient!.GetListAsync($"api/chickbreeds/GetAll");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<List<ChickBreedDTO>> GetAllActive()
        {
            try
            {
                if (stateManagment == null) return await Task.FromResult(new List<ChickBreedDTO>());
                return await httpClient!.GetListAsync($"api/chickbreeds/GetAllActive");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<List<ChickBreedDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (stateManagment == null) return await Task.FromResult(new List<ChickBreedDTO>());
                // The value of ToQueryString is placed after "?" with no further escaping, so the
                // paging object must already produce a valid query.
                var queryStringParam = pagingInvoiceParameter.ToQueryString;
                return await httpClient!.GetListAsync($"api/chickbreeds/GetAllWihPaging?{queryStringParam}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<List<ChickBreedDTO>> GetAllActiveWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (stateManagment == null) return await Task.FromResult(new List<ChickBreedDTO>());
                var queryStringParam = pagingInvoiceParameter.ToQueryString;
                return await httpClient!.GetListAsync($"api/chickbreeds/GetAllActiveWithPaging?{queryStringParam}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Unlike the non-admin paged queries, this method has no state-manager guard and always
        /// sends the request.
        /// </summary>
        public async Task<List<ChickBreedDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                var queryStringParam = pagingInvoiceParameter.ToQueryString;
                return await httpClient!.GetListAsync($"api/chickbreeds/AdminGetAll?{queryStringParam}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public async Task<ChickBreedDTO> GetByIdAsync(long id)
        {
            try
            {
                string param = "";
                // For id 42 the request goes to "api/chickbreeds/GetById?Id=42".
                param += $"Id={id}";
                return await httpClient!.GetAsync($"api/chickbreeds/GetById?{param}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<ChickBreedDTO> AdminGetByIdAsync(long id)
        {
            try
            {
                string param = $"Id={id}";
                return await httpClient!.GetAsync($"api/chickbreeds/AdminGetById?{param}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<ChickBreedDTO> Create(ChickBreedDTO businessObjecdt)
        {
            try
            {
                var result = await httpClient!.PostAsync("api/chickbreeds/Create", businessObjecdt);
                // Only status 200 counts as success; 201, 204 or any other status falls through to
                // the fallback below.
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    return (await result.Content.ReadFromJsonAsync<ChickBreedDTO>())!;
                }
                // Id -1 is how callers recognise a failed create.
                return new ChickBreedDTO { Id = -1 };
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<ChickBreedDTO> Update(ChickBreedDTO businessObjecdt)
        {
            try
            {
                var result = await httpClient!.PostAsync("api/chickbreeds/Update", businessObjecdt);
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    return (await result.Content.ReadFromJsonAsync<ChickBreedDTO>())!;
                }
                // On a non-OK status the caller gets back the object it passed in, so a failed
                // update looks like an unchanged record rather than an error.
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
                // For Id 7 this calls "api/chickbreeds/Delete?Id=7" and reads the body as a JSON
                // boolean without checking the status code first.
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
