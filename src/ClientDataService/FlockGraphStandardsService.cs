/*
 * Gives the client access to the server's flock graph standard records. Each method builds a
 * relative address from ApiAddress and sends it through the injected typed HTTP client. Reads use
 * GetAsync and return the DTO. Create, update and delete use POST and check the reply status
 * before reading the body. Exceptions from the client or from JSON reading are rethrown to the
 * caller.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.Standards;
using ValriRex.Shared.Models.Sites;
using ValriRex.Services.ClientDataService;
using System.Net;
using System;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService;

   
    public class FlockGraphStandardsService : IFlockGraphStandardsService
    {
        /// <summary>
        /// The only channel to the server in this class; all four methods send their requests
        /// through it.
        /// </summary>
        private readonly TellerioHttpClient<FlockGraphStandardDTO> httpClient;
        private readonly IStateManagment stateManagment;
        private const string ApiAddress = "api/FlockGraphStandards";

    public FlockGraphStandardsService(TellerioHttpClient<FlockGraphStandardDTO> _httpClient,
       IStateManagment _stateManagment)
        {
            httpClient = _httpClient;
            stateManagment = _stateManagment;
        }


    public async Task<FlockGraphStandardDTO> GetByFlockCode(string flockCode)
    {
        try
        {
            var parameters = "";

            // The parameters include the leading '?'.
            parameters += $"?flockCode={Uri.EscapeDataString(flockCode)}";

            return await httpClient
                .GetAsync(ApiAddress + "/GetById" + parameters);
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<FlockGraphStandardDTO> Create(FlockGraphStandardDTO businessObject)
    {
        try
        {
            var res = await httpClient
            .PostAsync(ApiAddress + "/Create", businessObject);

            // Only 200 OK counts as success, so a 201 or 204 also takes the fallback. A failed
            // create returns a blank DTO rather than throwing, and callers have to tell that apart
            // from a real record.
            if (res.StatusCode == HttpStatusCode.OK)
            {
                return await res.Content.ReadFromJsonAsync<FlockGraphStandardDTO>();
            }
            return new FlockGraphStandardDTO { };
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<FlockGraphStandardDTO> Update(FlockGraphStandardDTO businessObject)
    {
        try
        {
            var res = await httpClient
            .PostAsync(ApiAddress + "/Update", businessObject);

            // Same contract as Create: the server's copy on 200, otherwise a blank DTO, so the
            // caller's own object is not handed back.
            if (res.StatusCode == HttpStatusCode.OK)
            {
                return await res.Content.ReadFromJsonAsync<FlockGraphStandardDTO>();
            }
            return new FlockGraphStandardDTO { };
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<bool> Delete(long id)
    {
        try
        {
            // The bare id is the POST body, not a query parameter. The result is true only when
            // the server answers 200.
            var res = await httpClient
            .PostAsync(ApiAddress + "/Delete", id);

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
