/*
 * Wraps the SiteShedPlacement endpoints, which track a shed's placement through named stages. Each
 * call builds a relative address from ApiAddress and sends it through one of two typed clients.
 * Stage lookups go through a second client whose reply type holds next and previous stages. List
 * reads return an empty list without any request when the state service is null. On a non-200
 * reply, the writes return a fallback instead of throwing: Id -1 for create, and the object that
 * was sent for update, move and upsert. Exceptions from the clients or from JSON reading are
 * rethrown.
 */
#region Using Directives

using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;

using System.Net;
using System.Net.Http.Json;

#endregion

namespace ValriRex.Services.ClientDataService;

public class SiteShedPlacementService : ISiteShedPlacementService
{
    private readonly TellerioHttpClient<SiteShedPlacementDTO> httpClient;

    /// <summary>
    /// Kept apart from httpClient because GetNextPreviousStages returns a different DTO type, and
    /// each client is built for a single type.
    /// </summary>
    private readonly TellerioHttpClient<SiteShedPlacementDTO_NextPreviousStages> httpClient_NextPreviousStage;

    /// <summary>
    /// Read only as a null guard by the two list methods. The single-item reads and writes go ahead
    /// without it.
    /// </summary>
    private readonly IStateManagment stateManagment;

    private const string ApiAddress = "api/SiteShedPlacement";

    public SiteShedPlacementService(TellerioHttpClient<SiteShedPlacementDTO> _httpClient, TellerioHttpClient<SiteShedPlacementDTO_NextPreviousStages> _httpClient_NextPreviousStage, IStateManagment _stateManagment)
    {
        httpClient = _httpClient;
        httpClient_NextPreviousStage = _httpClient_NextPreviousStage;
        stateManagment = _stateManagment;
    }

    public async Task<List<SiteShedPlacementDTO>> GetAllWithPagesAsync(PagingParameter pagingParameter)
    {
        try
        {
            // With no state service, the method returns an empty list and sends no request, so
            // callers see "no placements" rather than an error.
            if (stateManagment == null)
            {
                return await Task.FromResult(new List<SiteShedPlacementDTO>());
            }

            string queryStringQuery;
            // The paging string is appended after '?' as given, so it must carry no leading '?' of
            // its own.
            queryStringQuery = pagingParameter.ToQueryString;
            return await httpClient
            .GetListAsync(ApiAddress + $"/GetAll?{queryStringQuery}");
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<List<SiteShedPlacementDTO>> GetAllBySiteShedIdAsync(long siteShedId)
    {
        try
        {
            if (stateManagment == null)
            {
                return await Task.FromResult(new List<SiteShedPlacementDTO>());
            }

            string queryStringQuery = "";
            // A numeric id needs no escaping: siteShedId 12 yields
            // "GetAllBySiteShedId?siteShedId=12".
            queryStringQuery += $"siteShedId={siteShedId}";
            return await httpClient
            .GetListAsync(ApiAddress + $"/GetAllBySiteShedId?{queryStringQuery}");
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<SiteShedPlacementDTO?> GetByIDAsync(long siteShedPlacementId)
    {
        try
        {
            string queryStringQuery = "";
            queryStringQuery += $"siteShedPlacementId={siteShedPlacementId}";
            return await httpClient
            .GetAsync(ApiAddress + $"/GetByID?{queryStringQuery}");
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<SiteShedPlacementDTO?> GetByPlacementAndShedIdAsync(string siteShedPlacementStage, long siteShedId)
    {
        try
        {
            string queryStringQuery = "";
            // Only the stage name is escaped. With stage "Lay 1" and shed 5, the query reads
            // "siteShedPlacementStage=Lay%201&siteShedId=5".
            queryStringQuery += $"siteShedPlacementStage={Uri.EscapeDataString(siteShedPlacementStage)}&siteShedId={siteShedId}";
            return await httpClient
            .GetAsync(ApiAddress + $"/GetByPlacementAndShedId?{queryStringQuery}");
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<SiteShedPlacementDTO> GetCurrentStateByShedId(long siteShedId)
    {
        try
        {
            string queryStringQuery = "";
            queryStringQuery += $"siteShedId={siteShedId}";
            return await httpClient
            .GetAsync(ApiAddress + $"/GetCurrentStateByShedId?{queryStringQuery}");
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<SiteShedPlacementDTO_NextPreviousStages> GetNextPreviousStages(string stageName)
    {
        try
        {
            string queryStringQuery = "";
            queryStringQuery += $"stageName={Uri.EscapeDataString(stageName)}";
            // Uses the second client so the reply is read as the next/previous stage type rather
            // than as a placement.
            return await httpClient_NextPreviousStage
            .GetAsync(ApiAddress + $"/GetNextPreviousStages?{queryStringQuery}");
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<SiteShedPlacementDTO> CreateNewSiteShedPlacement(SiteShedPlacementDTO newSiteShedPlacement)
    {
        try
        {
            var res = await httpClient
            .PostAsync(ApiAddress + "/CreateNewSiteShedPlacement", newSiteShedPlacement);

            // Any status other than 200 gives a placeholder with Id -1, which callers can test to
            // detect a failed create.
            if (res.StatusCode == HttpStatusCode.OK)
            {
                return await res.Content.ReadFromJsonAsync<SiteShedPlacementDTO>();
            }
            
            return new SiteShedPlacementDTO {  Id = -1 };
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<SiteShedPlacementDTO> UpdateSiteShedPlacement(SiteShedPlacementDTO updateSiteShedPlacement)
    {
        try
        {
            var res = await httpClient
            .PostAsync(ApiAddress + "/UpdateSiteShedPlacement", updateSiteShedPlacement);

            if (res.StatusCode == HttpStatusCode.OK)
            {
                return await res.Content.ReadFromJsonAsync<SiteShedPlacementDTO>();
            }

            // On a non-200 reply, the caller's unchanged object comes back, so a failed update
            // looks like success unless the caller compares the two.
            return updateSiteShedPlacement;
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<SiteShedPlacementDTO> InsertUpdateSiteShedPlacement(SiteShedPlacementDTO siteShedPlacement)
    {
        try
        {
            var res = await httpClient
            .PostAsync(ApiAddress + "/InsertUpdateSiteShedPlacement", siteShedPlacement);

            if (res.StatusCode == HttpStatusCode.OK)
            {
                return await res.Content.ReadFromJsonAsync<SiteShedPlacementDTO>();
            }

            // Same fallback as UpdateSiteShedPlacement: the object that was sent is returned as-is
            // when the server does not answer 200.
            return siteShedPlacement;
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<SiteShedPlacementDTO> MoveNext(SiteShedPlacementDTO businessObject)
    {
        try
        {
            var res = await httpClient
            .PostAsync(ApiAddress + "/MoveNext", businessObject);

            if (res.StatusCode == HttpStatusCode.OK)
            {
                // On success, the server's copy replaces the sent object, so the caller sees the
                // stage that the server moved to.
                return await res.Content.ReadFromJsonAsync<SiteShedPlacementDTO>();
            }

            return businessObject;
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }
    public async Task<SiteShedPlacementDTO> MoveBack(SiteShedPlacementDTO businessObject)
    {
        try
        {
            var res = await httpClient
            .PostAsync(ApiAddress + "/MoveBack", businessObject);

            if (res.StatusCode == HttpStatusCode.OK)
            {
                // Mirrors MoveNext against the MoveBack endpoint. A non-200 reply leaves the sent
                // object unchanged.
                return await res.Content.ReadFromJsonAsync<SiteShedPlacementDTO>();
            }

            return businessObject;
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<bool> Delete(SiteShedPlacementDTO businessObject)
    {
        try
        {
            // Sends the whole placement as the body, not just its id. The result is true only on
            // 200.
            var res = await httpClient
            .PostAsync(ApiAddress + "/Delete", businessObject);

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
