/*
 * Gives the client side access to the Site API under api/Site, covering counts, paged lists,
 * lookups by id, creating and updating sites, supervisor assignment and deletion. Site payloads
 * travel through one typed client and supervisor payloads through a second, so each post is sent
 * by the client typed for its payload. Lookups send the id as SiteId rather than Id. The ordinary
 * paged list returns an empty list without a request when no state-management instance was
 * injected. Writes treat only HTTP 200 as success, returning a placeholder, the original object or
 * false otherwise, and every catch rethrows.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService
{
    public class SiteService: ISiteService
    {
        private readonly TellerioHttpClient<SiteDTO> httpClient;
        /// <summary>
        /// Carries the SiteSupervisorDTO posts for assigning and clearing supervisors.
        /// </summary>
        private readonly TellerioHttpClient<SiteSupervisorDTO> httpClientSupervisor;
        private readonly IStateManagment stateManagment;
        private readonly string ApiAddress = "api/Site";
        public SiteService(TellerioHttpClient<SiteDTO> _httpClient, 
            TellerioHttpClient<SiteSupervisorDTO> _httpClientSupervisor,
            IStateManagment _stateManagment)
        {

            httpClient = _httpClient;
            stateManagment = _stateManagment;
            httpClientSupervisor = _httpClientSupervisor;
        }

        public async Task<long> GetCount()
        {

            try
            {
                return await httpClient.GetCountAsync($"api/Site/Count");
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
                return await httpClient.GetCountAsync($"api/Site/AdminCount");

            }
            catch (Exception)
            {

                throw;
            }
        }

        

        public async Task<List<SiteDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                // An absent state-management instance short-circuits to an empty list.
                if (this.stateManagment == null)
                    return await Task.FromResult(new List<SiteDTO>());

                var Param = pagingInvoiceParameter.ToQueryString;
                return await httpClient.GetListAsync($"api/Site/GetAll?{Param}");




            }
            catch (Exception)
            {

                throw;
            }
        }

        

        public async Task<List<SiteDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter)
        {

            try
            {
                // No state-management guard here; the admin listing is always requested.
                return await httpClient.GetListAsync($"api/Site/AdminGetAll?{pagingInvoiceParameter.ToQueryString}");


            }
            catch (Exception)
            {

                throw;
            }
        }

        public async Task<SiteDTO> GetByIdAsync(long id)
        {
            try
            {

                string endUrl = "";
                // Builds the query from the id, e.g. 8 gives api/Site/GetById?SiteId=8.
                endUrl += $"SiteId={id}";
                return await httpClient.GetAsync($"api/Site/GetById?{endUrl}");



            }
            catch (Exception)
            {

                throw;
            }
        }




        public async Task<SiteDTO> AdminGetByIdAsync(long id)
        {

            try
            {
                string endUrl = $"SiteId={id}";
                return await httpClient.GetAsync($"api/Site/AdminGetById?{endUrl}");
            }
            catch (Exception)
            {

                throw;
            }
        }
        public async Task<SiteDTO> CreateNewSite(SiteDTO newSite)
        {
            try
            {
                // Replaces whatever SupervisorObject the caller set with a new CurrentUser before
                // posting, and the caller's object keeps that replacement afterwards.
                newSite.SupervisorObject = new Shared.Auth.CurrentUser();

                var httpResponse = await httpClient.PostAsync($"api/Site/CreateNewSite", newSite);
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<SiteDTO>();
                }

                // Id -1 is the failure marker for creation.
                return new SiteDTO() { Id = -1 };
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        

        public async Task<SiteDTO> UpdateSite(SiteDTO siteDto)
        {
            try
            {
                var httpResponse = await httpClient.PostAsync($"api/Site/UpdateSite", siteDto);
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<SiteDTO>();
                }

                // On a non-200 status the argument is returned as is.
                return siteDto;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }



        public async Task<bool> AssignSupervisor(long SiteId, string SupervisorUserId, string SupervisorName)
        {
            try
            {
                SiteSupervisorDTO siteSuper = new SiteSupervisorDTO()
                {
                    SiteId = SiteId,
                    SupervisorName = SupervisorName,
                    SupervisorUserId = SupervisorUserId
                };

              var httpResponse =   await httpClientSupervisor.PostAsync($"api/Site/AssignSupervisor", siteSuper);
                // The result depends only on the status code; the response body is never read.
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                    return true;
                return false;
               
            }
            catch (Exception)
            {

                throw;
            }
        }


        public async Task<bool> RemoveAssignedSupervisor(long SiteId)
        {
            try
            {
                // Clearing is expressed by sending the site id with an empty supervisor name and
                // user id.
                SiteSupervisorDTO siteSuper = new SiteSupervisorDTO()
                {
                    SiteId = SiteId,
                    SupervisorName = "",
                    SupervisorUserId = ""
                };

                var httpResponse = await httpClientSupervisor.PostAsync($"api/Site/RemoveAssignedSupervisor", siteSuper);
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                    return true;
                return false;

            }
            catch (Exception)
            {

                throw;
            }
        }



        public async Task<bool> DeleteSite(long DelID)
        {
            try
            {
                // The query parameter is spelled siteId here, while lookups use SiteId, e.g. 4
                // gives api/Site/DeleteSite?siteId=4.
                var response = await httpClient.DeleteAsync($"{ApiAddress}/DeleteSite?siteId={DelID}");
                // The boolean is read from the body without checking the status first.
                return await response.Content.ReadFromJsonAsync<bool>();
            }
            catch (Exception)
            {


                throw;
            }
        }

    }
}
