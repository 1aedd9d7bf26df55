/*
 * Client-side access to the api/SalesContract endpoints for counting, listing, fetching, creating
 * and deleting sales contracts. Each read except the count first checks for an injected state
 * manager. If it is missing, the read returns an empty list or a new empty DTO without a request.
 * Creation checks the flock code locally before posting and marks a rejected create with Id -1.
 * Deletion returns the server's boolean body.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService
{
    public class SalesContractService : ISalesContractService
    {
        #region Fields

        private TellerioHttpClient<SalesContractDTO> httpClient;
        private IStateManagment stateManagment;
        private const string ApiAddress = "api/SalesContract";

        #endregion Fields

        #region Constructors

        public SalesContractService(TellerioHttpClient<SalesContractDTO> _httpClient, IStateManagment _stateManagment)
        {
            this.httpClient = _httpClient;
            this.stateManagment = _stateManagment;
        }

        #endregion Constructors

        #region Methods
        public async Task<long> GetCount()
        {
            try
            {
                // The URL carries no query string, so this client does not page or filter the
                // count.
                return await httpClient.GetCountAsync($"{ApiAddress}/Count");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<List<SalesContractDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                if (stateManagment == null)
                {
                    return await Task.FromResult(new List<SalesContractDTO>());
                }
                string queryString = pagingInvoiceParameter.ToQueryString;

                return await httpClient.GetListAsync($"{ApiAddress}/GetAll?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        /// <summary>
        /// Calls the GetAllByFlockCode endpoint with the code escaped, e.g. FlockCode=A%20B for "A
        /// B".
        /// </summary>
        public async Task<List<SalesContractDTO>> GetLatestByFlockCode(string flockCode)
        {
            try
            {
                if (stateManagment == null)
                {
                    return await Task.FromResult(new List<SalesContractDTO>());
                }
                string queryString = $"FlockCode={Uri.EscapeDataString(flockCode)}";

                return await httpClient.GetListAsync($"{ApiAddress}/GetAllByFlockCode?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<List<SalesContractDTO>> GetAllBySiteOrFlockCode(long siteId, string flockCode)
        {
            try
            {
                if (stateManagment == null)
                {
                    return await Task.FromResult(new List<SalesContractDTO>());
                }
                // Both filters are always sent.
                string queryString = $"siteId={siteId}&FlockCode={Uri.EscapeDataString(flockCode ?? string.Empty)}";

                // The query built above turns a null flockCode into an empty value, e.g.
                // siteId=7&FlockCode=. Without that, EscapeDataString would throw on null.
                return await httpClient.GetListAsync($"{ApiAddress}/GetAllBySiteOrFlockCode?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<SalesContractDTO> GetById(long Id)
        {
            try
            {
                if (stateManagment == null)
                {
                    // Without a state manager, this returns a new contract with default values
                    // rather than null.
                    return await Task.FromResult(new SalesContractDTO());
                }
                string queryString = $"Id={Id}";

                return await httpClient.GetAsync($"{ApiAddress}/GetById?{queryString}");
            }
            catch (Exception bo)
            {
                throw bo;
            }
        }

        public async Task<SalesContractDTO> CreateSalesContract(SalesContractDTO salesContractDTO)
        {
            try
            {
                // Rejects an empty flock code before any request is sent. A null code instead
                // fails at the Length access with a NullReferenceException, which the catch
                // rethrows.
                if (salesContractDTO.FlockCode.Length == 0)
                {
                    throw new Exception("Flock Code must be filled");
                }
                var response = await httpClient.PostAsync($"{ApiAddress}/CreateSalesContract", salesContractDTO);

                // Only an exact 200 counts as success. Other statuses return a contract whose Id
                // of -1 marks the failure.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await response.Content.ReadFromJsonAsync<SalesContractDTO>();
                }
                else
                {
                    return new SalesContractDTO()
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
        public async Task<bool> DeleteSalesContract(long salesContractId)
        {
            try
            {
                // The id goes in the query string of an HTTP DELETE, e.g.
                // DeleteSalesContract?salesContractId=12.
                var response = await httpClient.DeleteAsync($"{ApiAddress}/DeleteSalesContract?salesContractId={salesContractId}");

                // The body is read as a bool whatever the status code, so a reply that is not JSON
                // makes ReadFromJsonAsync throw.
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
