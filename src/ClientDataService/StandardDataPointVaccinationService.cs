/*
 * Reads and saves vaccination data points of a standard through the StandardDataPointsVaccination
 * endpoints. Reads return a list for a site and flock code, or a single item by id. Saving posts a
 * whole list in one request and returns the server's saved list. Non-200 replies give an empty
 * list or false instead of an exception. Errors from the client or JSON reading are rethrown.
 */
#region Using Directives

using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Standards;

using System.Net;
using System.Net.Http.Json;

#endregion

namespace ValriRex.Services.ClientDataService;

public class StandardDataPointVaccinationService : IStandardDataPointVaccinationService
{
    private readonly TellerioHttpClient<StandardDataPointVaccinationDTO> httpClient;

    private readonly IStateManagment stateManagment;

    private const string ApiAddress = "api/StandardDataPointsVaccination";

    public StandardDataPointVaccinationService(TellerioHttpClient<StandardDataPointVaccinationDTO> _httpClient, IStateManagment _stateManagment)
    {
        httpClient = _httpClient;
        stateManagment = _stateManagment;
    }

    public async Task<List<StandardDataPointVaccinationDTO>?> GetAllBySiteIdFlockCodeAsync(long siteId, string flockCode)
    {
        try
        {
            // Without a state service, the method returns an empty list and sends nothing.
            if (stateManagment == null)
            {
                return await Task.FromResult(new List<StandardDataPointVaccinationDTO>());
            }

            string queryStringQuery = "";
            // The flock code is escaped and the site id is not: site 3 with code "F/1" gives
            // "siteId=3&flockCode=F%2F1".
            queryStringQuery += $"siteId={siteId}&flockCode={Uri.EscapeDataString(flockCode)}";

          
            return await httpClient
            .GetListAsync(ApiAddress + $"/GetAllBySiteIdFlockCode?{queryStringQuery}");
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<StandardDataPointVaccinationDTO> GetByIdAsync(long id)
    {
        try
        {
            string queryStringQuery = "";
            queryStringQuery += $"id={id}";
            return await httpClient
            .GetAsync(ApiAddress + $"/GetById?{queryStringQuery}");
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<List<StandardDataPointVaccinationDTO>> InsertUpdateStandardsAsync(List<StandardDataPointVaccinationDTO> standardDataPointVaccinationDTO)
    {
        try
        {
            // The whole list goes in one POST through PostListAsync, so inserts and updates are
            // sent together rather than item by item.
            var res = await httpClient
            .PostListAsync(ApiAddress + "/InsertUpdateStandards", standardDataPointVaccinationDTO);

            if (res.StatusCode == HttpStatusCode.OK)
            {
                // On 200, the server's list replaces the sent one, so callers should use the
                // returned items rather than the ones they passed in.
                return await res.Content.ReadFromJsonAsync<List<StandardDataPointVaccinationDTO>>();
            }
            // Any other status gives an empty list, which also matches a successful save that
            // returned no items.
            return new List<StandardDataPointVaccinationDTO>();
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<bool> DeleteStandardAsync(StandardDataPointVaccinationDTO standardDataPointVaccinationDTO)
    {
        try
        {
            // Deletion posts the whole data point, not its id. The result is true only on 200.
            var res = await httpClient
            .PostAsync(ApiAddress + "/DeleteStandard", standardDataPointVaccinationDTO);

            if (res.StatusCode == HttpStatusCode.OK)
            {
                return true;
            }

            return false;
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }
}
