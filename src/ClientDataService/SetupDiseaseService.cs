/*
 * Client-side access to the api/SetupDisease endpoints for setup disease records, offering both
 * user-facing and admin-facing reads. When no state manager is injected, GetAll, GetAllActive and
 * their paged forms return an empty list without a request. The admin reads and the by-id reads
 * always call the server. Create and update post the DTO and deserialize the reply only on status
 * 200, and delete parses a boolean body from any reply.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Net;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService
{
    public class SetupDiseaseService : ISetupDiseaseService
    {
        #region Fields

        /// <summary>
        /// Typed to SetupDiseaseDTO, so list and single reads return that type directly.
        /// </summary>
        private TellerioHttpClient<SetupDiseaseDTO> httpClient;
        private IStateManagment stateManagment;
        private const string ApiAddress = "api/SetupDisease";

        #endregion Fields

        #region Constructors

        public SetupDiseaseService(TellerioHttpClient<SetupDiseaseDTO> _httpClient, IStateManagment _stateManagment)
        {
            this.httpClient = _httpClient;
            this.stateManagment = _stateManagment;
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// No query string is added; the Count endpoint alone decides what is counted.
        /// </summary>
        public async Task<long> GetCount()
        {
            try
            {
                return await httpClient.GetCountAsync($"{ApiAddress}/Count");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        /// <summary>
        /// This is a separate endpoint from Count; whatever extra records it includes is settled on
        /// the server.
        /// </summary>
        public async Task<long> GetAdminCount()
        {
            try
            {
                return await httpClient.GetCountAsync($"{ApiAddress}/AdminCount");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }
    
        /// <summary>
        /// Unpaged: every record from the GetAll endpoint arrives in one list.
        /// </summary>
        public async Task<List<SetupDiseaseDTO>> GetAll()
        {
            try
            {
                if (stateManagment == null)
                {
                    return await Task.FromResult(new List<SetupDiseaseDTO>());
                }
                return await httpClient.GetListAsync($"{ApiAddress}/GetAll");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }    
        /// <summary>
        /// Guarded like GetAll, but targets the GetAllActive endpoint.
        /// </summary>
        public async Task<List<SetupDiseaseDTO>> GetAllActive()
        {
            try
            {
                if (stateManagment == null)
                {
                    return await Task.FromResult(new List<SetupDiseaseDTO>());
                }
                return await httpClient.GetListAsync($"{ApiAddress}/GetAllActive");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        /// <summary>
        /// Paged form of GetAll. A missing state manager yields an empty page with no request.
        /// </summary>
        public async Task<List<SetupDiseaseDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (stateManagment == null)
                {
                    return await Task.FromResult(new List<SetupDiseaseDTO>());
                }
                // The paging values are taken from the parameter object's query string and
                // appended after GetAllWithPageing?.
                string queryString = pagingInvoiceParameter.ToQueryString;
                return await httpClient.GetListAsync($"{ApiAddress}/GetAllWithPageing?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        /// <summary>
        /// Paged active list with the same guard, sent to GetAllActiveWithPageing.
        /// </summary>
        public async Task<List<SetupDiseaseDTO>> GetAllActiveWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (stateManagment == null)
                {
                    return await Task.FromResult(new List<SetupDiseaseDTO>());
                }
                string queryString = pagingInvoiceParameter.ToQueryString;

                return await httpClient.GetListAsync($"{ApiAddress}/GetAllActiveWithPageing?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        /// <summary>
        /// No state manager guard here, so the admin page is always requested.
        /// </summary>
        public async Task<List<SetupDiseaseDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                string queryString = pagingInvoiceParameter.ToQueryString;

                return await httpClient.GetListAsync($"{ApiAddress}/AdminGetAll?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<SetupDiseaseDTO> GetByIdAsync(long id)
        {
            try
            {
                string queryString = "";
                // Builds Id=<id>, e.g. GetById?Id=3 for id 3.
                queryString += $"Id={id}";

                return await httpClient.GetAsync($"{ApiAddress}/GetById?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<SetupDiseaseDTO> AdminGetByIdAsync(long id)
        {
            try
            {
                // Sends the same query as GetByIdAsync, but to AdminGetById.
                string queryString = $"Id={id}";

                return await httpClient.GetAsync($"{ApiAddress}/AdminGetById?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<SetupDiseaseDTO> Create(SetupDiseaseDTO businessObjecdt)
        {
            try
            {
                var response = await httpClient.PostAsync($"{ApiAddress}/Create", businessObjecdt);

                // Only an exact 200 is deserialized. Any other status returns a fresh DTO with Id
                // -1 to signal the failure.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await response.Content.ReadFromJsonAsync<SetupDiseaseDTO>();
                }
                else
                {
                    return new SetupDiseaseDTO()
                    {
                        Id = -1
                    };
                }
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<SetupDiseaseDTO> Update(SetupDiseaseDTO businessObjecdt)
        {
            try
            {
                var response = await httpClient.PostAsync($"{ApiAddress}/Update", businessObjecdt);

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await response.Content.ReadFromJsonAsync<SetupDiseaseDTO>();
                }
                else
                {
                    // On a non-200 status, the caller's object is returned as sent, so it holds
                    // local edits rather than server data.
                    return businessObjecdt;
                }
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<bool> Delete(long Id)
        {
            try
            {
                // Sends Delete?Id=<Id> as an HTTP DELETE. The body is parsed as a bool regardless
                // of status, so a reply that is not JSON throws.
                var response = await httpClient.DeleteAsync($"{ApiAddress}/Delete?Id={Id}");
                return await response.Content.ReadFromJsonAsync<bool>();
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }
        #endregion Methods
    }
}
