/*
 * Gives the client side access to vaccine setup records. Every method composes a path under
 * api/SetupVaccine and sends it through a client typed to SetupVaccineDTO. Counts and by-id
 * lookups always hit the server. The four plain and paged list reads first check for an injected
 * state-management instance and return an empty list when it is absent, while admin reads skip
 * that check. Create and Update treat only HTTP 200 as success and otherwise return a fallback
 * object rather than throwing, and every catch block rethrows so transport failures surface to the
 * caller.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService
{
    public class SetupVaccineService : ISetupVaccineService
    {
        /// <summary>
        /// The payload type of this client decides what GetListAsync and GetAsync deserialise into,
        /// so it must stay SetupVaccineDTO.
        /// </summary>
        private readonly TellerioHttpClient<SetupVaccineDTO> httpClient;
        private readonly IStateManagment stateManagment;
        /// <summary>
        /// Only Delete composes its URL from this field; the remaining routes are literal strings
        /// with the same prefix.
        /// </summary>
        private readonly string ApiAddress = "api/SetupVaccine";
        public SetupVaccineService(TellerioHttpClient<SetupVaccineDTO> _httpClient, IStateManagment _stateManagment)
        {

            httpClient = _httpClient;
            stateManagment = _stateManagment;
        }

        public async Task<long> GetCount()
        {

            try
            {
                return await httpClient.GetCountAsync($"api/SetupVaccine/Count");
            }
            catch (Exception)
            {

                throw;
            }
        }

        public async Task<long> GetAdminCount()
        {
            try
            {
                return await httpClient.GetCountAsync($"api/SetupVaccine/AdminCount");

            }
            catch (Exception)
            {

                throw;
            }
        }
        public async Task<List<SetupVaccineDTO>> GetAll()
        {
            try
            {
                // When no state-management instance was injected, the method answers with zero
                // rows and sends nothing.
                if (this.stateManagment == null)
                    return await Task.FromResult(new List<SetupVaccineDTO>());


                return await httpClient.GetListAsync($"api/SetupVaccine/GetAll");
            }
            catch (Exception)
            {

                throw;
            }


        }

        public async Task<List<SetupVaccineDTO>> GetAllActive()
        {
            try
            {
                if (this.stateManagment == null)
                    return await Task.FromResult(new List<SetupVaccineDTO>());


                return await httpClient.GetListAsync($"api/SetupVaccine/GetAllActive");
            }
            catch (Exception)
            {

                throw;
            }


        }

        public async Task<List<SetupVaccineDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (this.stateManagment == null)
                    return await Task.FromResult(new List<SetupVaccineDTO>());

                var Param = pagingInvoiceParameter.ToQueryString;
                return await httpClient.GetListAsync($"api/SetupVaccine/GetAllWithPageing?{Param}");




            }
            catch (Exception)
            {

                throw;
            }
        }

        public async Task<List<SetupVaccineDTO>> GetAllActiveWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (this.stateManagment == null)
                    return await Task.FromResult(new List<SetupVaccineDTO>());

                var Param = pagingInvoiceParameter.ToQueryString;
                return await httpClient.GetListAsync($"api/SetupVaccine/GetAllActiveWithPageing?{Param}");



            }
            catch (Exception)
            {

                throw;
            }
        }






        public async Task<List<SetupVaccineDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter)
        {

            try
            {
                // No guard here: the admin listing is requested even when state management is
                // missing.
                return await httpClient.GetListAsync($"api/SetupVaccine/AdminGetAll?{pagingInvoiceParameter.ToQueryString}");


            }
            catch (Exception)
            {

                throw;
            }
        }

        public async Task<SetupVaccineDTO> GetByIdAsync(long id)
        {
            try
            {

                string endUrl = "";
                // Concatenation yields e.g. Id=7, so the request becomes
                // api/SetupVaccine/GetById?Id=7.
                endUrl = endUrl + "Id=" + id;
                return await httpClient.GetAsync($"api/SetupVaccine/GetById?{endUrl}");



            }
            catch (Exception)
            {

                throw;
            }
        }




        public async Task<SetupVaccineDTO> AdminGetByIdAsync(long id)
        {

            try
            {
                // Same Id=value query as GetByIdAsync, sent to the admin route instead.
                string endUrl = $"Id={id}";
                return await httpClient.GetAsync($"api/SetupVaccine/AdminGetById?{endUrl}");
            }
            catch (Exception)
            {

                throw;
            }
        }
        public async Task<SetupVaccineDTO> Create(SetupVaccineDTO businessObjecdt)
        {
            try
            {
                var httpResponse = await httpClient.PostAsync($"api/SetupVaccine/Create", businessObjecdt);
                // Any status other than 200, including other 2xx codes, is handled as a failed
                // create.
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<SetupVaccineDTO>();
                }

                // The returned placeholder carries Id -1, which callers can test to detect the
                // failure.
                return new SetupVaccineDTO() { Id = -1 };
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }




        public async Task<SetupVaccineDTO> Update(SetupVaccineDTO businessObjecdt)
        {
            try
            {
                var httpResponse = await httpClient.PostAsync($"api/SetupVaccine/Update", businessObjecdt);
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<SetupVaccineDTO>();
                }

                // A rejected update hands back the argument itself, so callers cannot tell success
                // from failure by the returned values alone.
                return businessObjecdt;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        public async Task<bool> Delete(Int64 Id)
        {
            try
            {
                // The id is formatted straight into the query, e.g. Id 5 gives
                // api/SetupVaccine/Delete?Id=5.
                var response = await httpClient.DeleteAsync($"{ApiAddress}/Delete?Id={Id}");
                // Success is whatever boolean the server writes in the body; the status code is
                // not checked first.
                return await response.Content.ReadFromJsonAsync<bool>();
            }
            catch (Exception)
            {


                throw;
            }
        }
    }
}
