/*
 * Wraps the api/StandardDataPointsUser endpoints for the client. Each method builds a relative URI
 * from ApiAddress, an action name and an optional query string, then passes it to the typed
 * TellerioHttpClient. Reads use GetCountAsync, GetListAsync or GetAsync and return a count, a list
 * or a single StandardDataPointsUserHeaderDTO. Create, Update and Delete all go through PostAsync
 * and check the raw status code themselves. The injected IStateManagment is only tested for null:
 * the list methods and GetLatest return an empty result without a request when it is null. The
 * methods share no mutable state, so they can be called in any order.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Standards;
using System.Net;
using System.Net.Http.Json;
using System.Net.Http.Headers;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// StandardDataPoint client service.
    /// </summary>
    public class StandardDataPointUserService : IStandardDataPointUserService
    {
        /// <summary>
        /// Generic over the header DTO, so the results of GetAsync and GetListAsync come back
        /// already typed as StandardDataPointsUserHeaderDTO.
        /// </summary>
        TellerioHttpClient<StandardDataPointsUserHeaderDTO> httpClient;
        /// <summary>
        /// Read only by the null tests in GetAllWithPagesAsync, GetAllStandardNames and GetLatest.
        /// </summary>
        IStateManagment stateManagment;

        /// <summary>
        /// Relative path with no leading slash that starts every URI below, for example
        /// "api/StandardDataPointsUser/Count".
        /// </summary>
        private const string ApiAddress = "api/StandardDataPointsUser";
        /// <summary>
        /// StandardDataPoint client service.
        /// </summary>
        /// <param name="_httpClient"></param>
        /// <param name="_stateManagment"></param>
        public StandardDataPointUserService(TellerioHttpClient<StandardDataPointsUserHeaderDTO> _httpClient, IStateManagment _stateManagment)
        {
            this.httpClient = _httpClient;
            this.stateManagment = _stateManagment;
        }

        /// <summary>
        /// Get the count of all the standard.
        /// </summary>
        /// <returns></returns>
        public async Task<long> GetCount()
        {
            try
            {
                string uri = $"{ApiAddress}/Count";
                // No state-manager test is made here, unlike in the list methods, so the request
                // is always sent.
                return await httpClient.GetCountAsync(uri);
            }
            catch (Exception e)
            {
                // The caught exception object is thrown again to the caller; nothing is logged or
                // swallowed.
                throw e;
            }
        }

        /// <summary>
        /// Get the list of all the standard
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        public async Task<List<StandardDataPointsUserHeaderDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter)
        {
            try
            {
                // With no state manager the method returns an empty list and sends no request.
                if (this.stateManagment == null)
                {
                    return await Task.FromResult(new List<StandardDataPointsUserHeaderDTO>());
                }

                string uri = $"{ApiAddress}/GetAll?";
                // uri already ends in "?", so whatever ToQueryString produces is appended directly
                // after it.
                string QueryParameter = pagingInvoiceParameter.ToQueryString;

                uri = uri + QueryParameter;

                return await httpClient.GetListAsync(uri);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Get all standard names.
        /// </summary>
        /// <returns></returns>
        public async Task<List<StandardDataPointsUserHeaderDTO>> GetAllStandardNames()
        {
            try
            {
                // Same short-circuit as GetAllWithPagesAsync: a null state manager gives an empty
                // list.
                if (this.stateManagment == null)
                {
                    return await Task.FromResult(new List<StandardDataPointsUserHeaderDTO>());
                }

                string uri = $"{ApiAddress}/GetAllStandardNames";
                return await httpClient.GetListAsync(uri);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Get the latest standard.
        /// </summary>
        /// <param name="breedId"></param>
        /// <returns></returns>
        public async Task<StandardDataPointsUserHeaderDTO> GetLatest(int breedId)
        {
            try
            {

                if (this.stateManagment == null)
                {
                    // With no state manager the caller gets a new default-constructed DTO, not
                    // null.
                    return await Task.FromResult(new StandardDataPointsUserHeaderDTO());
                }

                // Example: breedId 12 yields "api/StandardDataPointsUser/GetLatest?breedId=12".
                string parameter = $"?breedId={breedId}";
                string uri = $"{ApiAddress}/GetLatest{parameter}";
                return await httpClient.GetAsync(uri);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Gets the specified standard by id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<StandardDataPointsUserHeaderDTO> GetById(long id)
        {
            try
            {
                //  Create query string
                string QueryString = "";
                //  Standard Id
                QueryString = QueryString + $"id={id}";

                // Example: id 42 yields "api/StandardDataPointsUser/GetById?id=42".
                string uri = $"{ApiAddress}/GetById?{QueryString}";
                return await httpClient.GetAsync(uri);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Gets the specified standard by breed id.
        /// </summary>
        /// <param name="breedId"></param>
        /// <param name="IsBaseStandard"></param>
        /// <returns></returns>
        public async Task<StandardDataPointsUserHeaderDTO> GetByBreedId(long breedId, bool IsBaseStandard)
        {
            try
            {
                //  Create query string
                string QueryString = "";
                //  Breed Id and base standard flag
                QueryString = QueryString + $"Breedid={breedId}&IsBaseStandard={IsBaseStandard}";

                string uri = $"{ApiAddress}/GetByBreedId?{QueryString}";
                return await httpClient.GetAsync(uri);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        
        /// <summary>
        /// Create standards.
        /// </summary>
        /// <param name="businessObject"></param>
        /// <returns></returns>
        public async Task<StandardDataPointsUserHeaderDTO> Create(StandardDataPointsUserHeaderDTO businessObject)
        {
            try
            {
                string uri = $"{ApiAddress}/Create";
                HttpResponseMessage httpResponse = await httpClient.PostAsync(uri, businessObject);
                // Only status 200 counts as success; any other code, including other 2xx codes,
                // goes to the else branch.
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    // The response body is deserialized as a DTO, so the caller gets back whatever
                    // values the server returned rather than the object it posted.
                    return await httpResponse.Content.ReadFromJsonAsync<StandardDataPointsUserHeaderDTO>();
                }
                else
                {
                    // A failed create returns an empty DTO instead of throwing, so callers must
                    // inspect its fields to tell that it failed.
                    return new StandardDataPointsUserHeaderDTO();
                }
 
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Update the standard.
        /// </summary>
        /// <param name="businessObject"></param>
        /// <returns></returns>
        public async Task<StandardDataPointsUserHeaderDTO> Update(StandardDataPointsUserHeaderDTO businessObject)
        {
            try
            {
                string uri = $"{ApiAddress}/Update";
                // Posts to its own action but follows the same rule as Create: a 200 response
                // returns the parsed body, and any other status returns an empty DTO.
                HttpResponseMessage httpResponse = await httpClient.PostAsync(uri, businessObject);
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadFromJsonAsync<StandardDataPointsUserHeaderDTO>();
                }
                else
                {
                    return new StandardDataPointsUserHeaderDTO();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Delete the standard.
        /// </summary>
        /// <param name="bo"></param>
        /// <returns></returns>
        public async Task<bool> Delete(StandardDataPointsUserHeaderDTO bo)
        {
            try
            {
                string uri = $"{ApiAddress}/Delete";
                // Delete also uses POST and sends the whole DTO as the body, not an id in the URI.
                HttpResponseMessage httpResponse = await httpClient.PostAsync(uri, bo);
                // A non-200 response gives false rather than an exception.
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    // Standard deleted successfully.
                    return true;
                }
                else
                {
                    // Standard not deleted successfully
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
