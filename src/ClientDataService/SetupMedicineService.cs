/*
 * Wraps the SetupMedicine HTTP endpoints for the client side. Each call builds a relative URL
 * under api/SetupMedicine and hands it to one client typed for SetupMedicineDTO. Reads return
 * counts, single records or lists. Writes post a DTO and read the response body only when the
 * status is 200 OK. The four plain and paged list reads return an empty list without any request
 * when no state-management instance was injected, while count, admin, by-id and write calls always
 * go to the server. Exceptions are caught only to be rethrown, so network and deserialisation
 * errors reach the caller.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService
{
    public class SetupMedicineService : ISetupMedicineService
    {
        /// <summary>
        /// Typed client whose generic argument fixes the DTO that list and single-item reads
        /// deserialise into.
        /// </summary>
        private readonly TellerioHttpClient<SetupMedicineDTO> httpClient;
        private readonly IStateManagment stateManagment;
        /// <summary>
        /// Used only by Delete; the other methods write the same prefix inline, so changing the
        /// route means editing both places.
        /// </summary>
        private readonly string ApiAddress = "api/SetupMedicine";
        public SetupMedicineService(TellerioHttpClient<SetupMedicineDTO> _httpClient, IStateManagment _stateManagment)
        {

            httpClient = _httpClient;
            stateManagment = _stateManagment;
        }

        public async Task<long> GetCount()
        {

            try
            {
                return await httpClient.GetCountAsync($"api/SetupMedicine/Count");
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
                return await httpClient.GetCountAsync($"api/SetupMedicine/AdminCount");

            }
            catch (Exception)
            {

                throw;
            }
        }
        public async Task<List<SetupMedicineDTO>> GetAll()
        {
            try
            {
                // A missing state-management instance yields an empty list instead of a request,
                // so callers get zero rows rather than an exception.
                if (this.stateManagment == null)
                    return await Task.FromResult(new List<SetupMedicineDTO>());


                return await httpClient.GetListAsync($"api/SetupMedicine/GetAll");
            }
            catch (Exception)
            {

                throw;
            }


        }

        public async Task<List<SetupMedicineDTO>> GetAllActive()
        {
            try
            {
                if (this.stateManagment == null)
                    return await Task.FromResult(new List<SetupMedicineDTO>());


                return await httpClient.GetListAsync($"api/SetupMedicine/GetAllActive");
            }
            catch (Exception)
            {

                throw;
            }


        }

        public async Task<List<SetupMedicineDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (this.stateManagment == null)
                    return await Task.FromResult(new List<SetupMedicineDTO>());

                // Whatever the paging object renders as its query string is appended after the
                // question mark unchanged.
                var Param = pagingInvoiceParameter.ToQueryString;
                return await httpClient.GetListAsync($"api/SetupMedicine/GetAllWithPageing?{Param}");




            }
            catch (Exception)
            {

                throw;
            }
        }

        public async Task<List<SetupMedicineDTO>> GetAllActiveWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (this.stateManagment == null)
                    return await Task.FromResult(new List<SetupMedicineDTO>());

                var Param = pagingInvoiceParameter.ToQueryString;
                return await httpClient.GetListAsync($"api/SetupMedicine/GetAllActiveWithPageing?{Param}");



            }
            catch (Exception)
            {

                throw;
            }
        }






        public async Task<List<SetupMedicineDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter)
        {

            try
            {
                // Unlike the non-admin list methods, this one has no state-management guard and
                // always issues the request.
                return await httpClient.GetListAsync($"api/SetupMedicine/AdminGetAll?{pagingInvoiceParameter.ToQueryString}");


            }
            catch (Exception)
            {

                throw;
            }
        }

        public async Task<SetupMedicineDTO> GetByIdAsync(long id)
        {
            try
            {

                string endUrl = "";
                // Builds the query from the numeric id, e.g. id 42 gives
                // api/SetupMedicine/GetById?Id=42.
                endUrl = endUrl + "Id=" + id;
                return await httpClient.GetAsync($"api/SetupMedicine/GetById?{endUrl}");



            }
            catch (Exception)
            {

                throw;
            }
        }




        public async Task<SetupMedicineDTO> AdminGetByIdAsync(long id)
        {

            try
            {
                string endUrl = $"Id={id}";
                return await httpClient.GetAsync($"api/SetupMedicine/AdminGetById?{endUrl}");
            }
            catch (Exception)
            {

                throw;
            }
        }
        public async Task<SetupMedicineDTO> Create(SetupMedicineDTO businessObjecdt)
        {
            try
            {
                var httpResponse = await httpClient.PostAsync($"api/SetupMedicine/Create", businessObjecdt);
                // Only an exact 200 counts as success; 201 or any error status falls through to
                // the placeholder.
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<SetupMedicineDTO>();
                }

                // Id -1 marks a failed create so callers can check the id instead of catching an
                // exception.
                return new SetupMedicineDTO() { Id = -1 };
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }




        public async Task<SetupMedicineDTO> Update(SetupMedicineDTO businessObjecdt)
        {
            try
            {
                var httpResponse = await httpClient.PostAsync($"api/SetupMedicine/Update", businessObjecdt);
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<SetupMedicineDTO>();
                }

                // On a non-200 status the caller's own object comes back unchanged, so a failed
                // update looks like the values that were sent.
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
                var response = await httpClient.DeleteAsync($"{ApiAddress}/Delete?Id={Id}");
                // The body is read as a boolean whatever the status code; if it is not JSON,
                // deserialisation throws and the catch rethrows it.
                return await response.Content.ReadFromJsonAsync<bool>();
            }
            catch (Exception)
            {


                throw;
            }
        }
    }
}
