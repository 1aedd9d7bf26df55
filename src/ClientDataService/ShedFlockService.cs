/*
 * Gives the client side access to the ShedFlock API, covering flocks, their daily records, lifting
 * history and production graph data. Each typed client is bound to one DTO, so the service holds
 * four of them and picks the one matching the payload of each route under api/ShedFlock.
 * Flock-code lookups percent-encode the code before putting it in a query string, while numeric
 * ids are formatted directly. The by-site and by-shed list reads return an empty list when no
 * state-management instance exists; other calls always reach the server. Create and update calls
 * read the body only on HTTP 200 and otherwise return a placeholder object.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService
{
    public class ShedFlockService : IShedFlockService
    {
        /// <summary>
        /// Client for FlockDTO, used for counts, flock lists, single flocks and flock creation.
        /// </summary>
        private readonly TellerioHttpClient<FlockDTO> httpClient;
        /// <summary>
        /// Handles single day records and lists of them, plus their create and update posts.
        /// </summary>
        private readonly TellerioHttpClient<FlockDayRecordDTO> httpClientFlockDayRecord;
        private readonly TellerioHttpClient<FlockLifing> httpClientFlockLifting;
        /// <summary>
        /// Graph data comes back as one GraphDataDTO per flock, so only GetAsync is used on this
        /// client.
        /// </summary>
        private readonly TellerioHttpClient<GraphDataDTO> httpClientGraphProductionData;
        private readonly IStateManagment stateManagment;
        private readonly string ApiAddress = "api/ShedFlock";
        public ShedFlockService(TellerioHttpClient<FlockDTO> _httpClient,
            TellerioHttpClient<FlockDayRecordDTO> _httpClientFlockDayRecord,
           TellerioHttpClient<FlockLifing> _httpClientFlockLifting,
              TellerioHttpClient<GraphDataDTO> _httpClientProductionData,
            IStateManagment _stateManagment)
        {

            httpClient = _httpClient;
            stateManagment = _stateManagment;
            httpClientFlockDayRecord = _httpClientFlockDayRecord;
            httpClientFlockLifting = _httpClientFlockLifting;
            httpClientGraphProductionData = _httpClientProductionData;
        }

        public async Task<long> GetCount()
        {

            try
            {
                return await httpClient.GetCountAsync($"api/ShedFlock/Count");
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
                return await httpClient.GetCountAsync($"api/ShedFlock/AdminCount");

            }
            catch (Exception)
            {

                throw;
            }
        }
        public async Task<List<FlockDTO>> GetAllBySiteAsync(long siteId)
        {
            try
            {
                // No state-management instance means an empty list and no request.
                if (this.stateManagment == null)
                    return await Task.FromResult(new List<FlockDTO>());




                // The site id travels as SiteId, e.g. 3 gives api/ShedFlock/GetAllBySite?SiteId=3.
                string endUrl = $"SiteId={siteId}";
                return await httpClient.GetListAsync($"api/ShedFlock/GetAllBySite?{endUrl}"); ;

            }
            catch (Exception)
            {

                throw;
            }
        }



        public async Task<List<FlockDTO>> GetAllWithPagesAsync(long shedId, PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (this.stateManagment == null)
                    return await Task.FromResult(new List<FlockDTO>());

                // Overwrites the caller's FilterString with the shed id, e.g. shedId 12 sets it to
                // "12". Any filter text the caller set is lost, and the object keeps the new value
                // after the call returns.
                pagingInvoiceParameter.FilterString = shedId.ToString();
                var Param = pagingInvoiceParameter.ToQueryString;
                return await httpClient.GetListAsync($"api/ShedFlock/GetAll?{Param}");




            }
            catch (Exception)
            {

                throw;
            }
        }


        public async Task<List<FlockDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter)
        {

            try
            {
                // The admin listing uses the paging parameters as given and does not inject a shed
                // filter.
                return await httpClient.GetListAsync($"api/ShedFlock/AdminGetAll?{pagingInvoiceParameter.ToQueryString}");


            }
            catch (Exception)
            {

                throw;
            }
        }

        public async Task<FlockDTO> GetByIdAsync(string flockCode)
        {
            try
            {

                string endUrl = "";
                // EscapeDataString percent-encodes the code so spaces or & cannot split the query,
                // e.g. "F 1&2" becomes F%201%262. A null code makes it throw
                // ArgumentNullException, which the catch rethrows.
                endUrl = endUrl + "flockCode=" + Uri.EscapeDataString(flockCode);
                return await httpClient.GetAsync($"api/ShedFlock/GetById?{endUrl}");



            }
            catch (Exception)
            {

                throw;
            }
        }

        public async Task<List<FlockDayRecordDTO>> GetFlockDayRecordByFlockCodeAsync(string flockCode)
        {
            try
            {

                string endUrl = "";
                endUrl = endUrl + "flockCode=" + Uri.EscapeDataString(flockCode);
                // Uses the day-record client because the response is a list of FlockDayRecordDTO,
                // not flocks.
                return await httpClientFlockDayRecord.GetListAsync($"api/ShedFlock/GetFlockDayRecordByFlockCode?{endUrl}");



            }
            catch (Exception)
            {

                throw;
            }
        }

        public async Task<GraphDataDTO> GetFlockGraphsDataByFlockCodeAsync(string flockCode)
        {
            try
            {

                string endUrl = "";
                endUrl = endUrl + "flockCode=" + Uri.EscapeDataString(flockCode);
                // The endpoint returns a single graph object, so GetAsync is used rather than
                // GetListAsync.
                return await httpClientGraphProductionData.GetAsync($"api/ShedFlock/GetFlockGraphsDataByFlockCode?{endUrl}");



            }
            catch (Exception)
            {

                throw;
            }
        }



        public async Task<FlockDayRecordDTO> GetFlockDayRecordByIdAsync(Int64 recordDayId)
        {
            try
            {

                string endUrl = "";
                // A numeric id needs no escaping, e.g. 90 gives recordDayId=90.
                endUrl += $"recordDayId={recordDayId}";
                return await httpClientFlockDayRecord.GetAsync($"api/ShedFlock/GetFlockDayRecordById?{endUrl}");



            }
            catch (Exception)
            {

                throw;
            }
        }

        public async Task<List<FlockLifing>> GetFlockLiftingHistoryByFlockCode(string flockCode)
        {
            try
            {

                string endUrl = "";
                endUrl = endUrl + "flockCode=" + Uri.EscapeDataString(flockCode);
                // Lifting history is a list, deserialised by the FlockLifing client.
                return await httpClientFlockLifting.GetListAsync($"api/ShedFlock/GetFlockLiftingHistoryByFlockCode?{endUrl}");



            }
            catch (Exception)
            {

                throw;
            }
        }

        public async Task<FlockDTO> CreateNewFlock(FlockDTO newFlock)
        {
            try
            {
                var httpResponse = await httpClient.PostAsync($"api/ShedFlock/CreateNewFlock", newFlock);
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<FlockDTO>();
                }

                // Failure is signalled by an empty FlockCode rather than an id, matching how
                // GetByIdAsync looks flocks up by code.
                return new FlockDTO() { FlockCode = "" };
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        public async Task<FlockDayRecordDTO> CreateNewFlockRecord(FlockDayRecordDTO newFlockRecord)
        {
            try
            {
                var httpResponse = await httpClientFlockDayRecord.PostAsync($"api/ShedFlock/CreateNewFlockDayRecord", newFlockRecord);
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<FlockDayRecordDTO>();
                }

                // Day records use Id -1 as their failure marker.
                return new FlockDayRecordDTO() { Id = -1 };
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        public async Task<FlockDayRecordDTO> UpdateFlockDayRecord(FlockDayRecordDTO updateFlockRecord)
        {
            try
            {
                var httpResponse = await httpClientFlockDayRecord.PostAsync($"api/ShedFlock/UpdateFlockDayRecord", updateFlockRecord);
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<FlockDayRecordDTO>();
                }

                // Unlike the Setup services' Update, a failed day-record update returns a fresh
                // placeholder with Id -1, not the argument.
                return new FlockDayRecordDTO() { Id = -1 };
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public async Task<FlockLifing> CreateNewFlockLifting(FlockLifing newFlockLifting)
        {
            try
            {
                var httpResponse = await httpClientFlockLifting.PostAsync($"api/ShedFlock/CreateNewFlockLifting", newFlockLifting);
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<FlockLifing>();
                }

                // Lifting failures also return a placeholder with an empty FlockCode.
                return new FlockLifing() { FlockCode = "" };
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }



    }
}
