/*
 * Client-side data access for chick brand records. Each method builds a route under
 * api/chickbrands and hands it to the injected generic HTTP client. Reads use GetCountAsync,
 * GetListAsync or GetAsync on that client; Create, Update and Delete send data and read the JSON
 * reply here. GetAll, GetAllActive and the two non-admin paging methods skip the request and
 * return an empty list when no state-management object was injected. Every catch rethrows the
 * caught exception, so callers see errors as the client raised them.
 */
using System.Net;
using System.Net.Http.Json;
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
namespace ValriRex.Services.ClientDataService
{
    public class ChickBrandService : IChickBrandService
    {
        private TellerioHttpClient<ChickBrandDTO> httpClient;
        private IStateManagment stateManagment;

        /// <summary>
        /// The route already starts with "api/", so bsHttpClient's GET helper uses it unchanged
        /// instead of adding its own prefix; the POST and DELETE helpers never add one.
        /// </summary>
        private const string ApiAddress = "api/chickbrands";

        public ChickBrandService(TellerioHttpClient<ChickBrandDTO> _httpClient, IStateManagment _stateManagment)
        {
            httpClient = _httpClient;
            stateManagment = _stateManagment;
        }

        public async Task<long> GetCount()
        {
            try
            {
                // The route becomes api/chickbrands/Count, and the reply body is read as a single
                // number.
                string CompleteApiAddress = ApiAddress + "/Count";
                return await httpClient.GetCountAsync(CompleteApiAddress);
            }
            catch (System.Exception exp)
            {

                throw exp;
            }
        }
        public async Task<long> GetAdminCount()
        {
            try
            {
                string CompleteApiAddress = ApiAddress + "/AdminCount";

                return await httpClient.GetCountAsync(CompleteApiAddress);
            }
            catch (System.Exception exp)
            {

                throw exp;
            }
        }
        public async Task<List<ChickBrandDTO>> GetAll()
        {
            try
            {

                // With no state-management object the server is not called, and the caller gets an
                // empty list rather than null.
                if (stateManagment == null)
                {
                    return await Task.FromResult(new List<ChickBrandDTO>() { });
                }

                return await httpClient.GetListAsync(ApiAddress + "/GetAll");
            }
            catch (System.Exception exp)
            {

                throw exp;
            }
        }

        public async Task<List<ChickBrandDTO>> GetAllActive()
        {
            try
            {
                if (stateManagment == null)
                {
                    return await Task.FromResult(new List<ChickBrandDTO>() { });
                }
                return await httpClient.GetListAsync(ApiAddress + "/GetAllActive");
            }
            catch (System.Exception exp)
            {

                throw exp;
            }
        }

        public async Task<List<ChickBrandDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (stateManagment == null)
                {
                    return await Task.FromResult(new List<ChickBrandDTO>() { });
                }

                // The paging parameter's query text is appended after the "?" as is, giving
                // .../GetAllWithPageing?<query>.
                var queryStr = pagingInvoiceParameter.ToQueryString;
                return await httpClient.GetListAsync(ApiAddress + $"/GetAllWithPageing?{queryStr}");
            }
            catch (System.Exception exp)
            {

                throw exp;
            }
        }
        public async Task<List<ChickBrandDTO>> GetAllActiveWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (stateManagment == null)
                {
                    return await Task.FromResult(new List<ChickBrandDTO>() { });
                }

                var queryStr = pagingInvoiceParameter.ToQueryString;
                return await httpClient.GetListAsync(ApiAddress + $"/GetAllActiveWithPageing?{queryStr}");
            }
            catch (System.Exception exp)
            {

                throw exp;
            }
        }
        public async Task<List<ChickBrandDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter)
        {
            try
            {

                // Unlike the non-admin list methods, this has no state-management guard, so the
                // request is always sent.
                return await httpClient.GetListAsync(ApiAddress + $"/AdminGetAll?{pagingInvoiceParameter.ToQueryString}");
            }
            catch (System.Exception exp)
            {

                throw exp;
            }
        }
        public async Task<ChickBrandDTO> GetByIdAsync(long id)
        {
            try
            {
                string Prameters = "";
                // For id 42 this builds the route api/chickbrands/GetById?Id=42.
                Prameters += $"Id={id}";

                return await httpClient.GetAsync(ApiAddress + "/GetById" + $"?{Prameters}");
            }
            catch (System.Exception exp)
            {

                throw exp;
            }
        }
        public async Task<ChickBrandDTO> AdminGetByIdAsync(long id)
        {
            try
            {

                string Prameters = $"Id={id}";

                return await httpClient.GetAsync(ApiAddress + "/AdminGetById" + $"?{Prameters}");
            }
            catch (System.Exception exp)
            {

                throw exp;
            }
        }

        public async Task<ChickBrandDTO> Create(ChickBrandDTO businessObjecdt)
        {
            try
            {

                HttpResponseMessage result = await httpClient.PostAsync(ApiAddress + "/Create", businessObjecdt);
                // Only 200 counts as success: a 201 or 204 that the client lets through lands in
                // the else branch.
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    return await result.Content.ReadFromJsonAsync<ChickBrandDTO>();
                }
                else
                {
                    // The caller can test for Id -1 to detect that no record came back.
                    return new ChickBrandDTO() { Id = -1 };
                }
            }
            catch (System.Exception exp)
            {

                throw exp;
            }
        }

        public async Task<ChickBrandDTO> Update(ChickBrandDTO businessObjecdt)
        {
            try
            {
                HttpResponseMessage result = await httpClient.PostAsync(ApiAddress + "/Update", businessObjecdt);
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    return await result.Content.ReadFromJsonAsync<ChickBrandDTO>();
                }
                else
                {
                    // On any non-200 reply the caller gets back the same object it passed in, so
                    // the return value alone does not show whether the update was stored.
                    return businessObjecdt;
                }

            }
            catch (System.Exception exp)
            {

                throw exp;
            }
        }
        public async Task<bool> Delete(long Id)
        {
            try
            {
                var response = await httpClient.DeleteAsync($"{ApiAddress}/Delete?Id={Id.ToString()}");

                // The server's JSON body is read as the bool result; a body that is not a JSON
                // boolean makes ReadFromJsonAsync throw, and that exception is rethrown.
                return await response.Content.ReadFromJsonAsync<bool>();
            }
            catch (System.Exception exp)
            {

                throw exp;
            }
        }
    }
}
