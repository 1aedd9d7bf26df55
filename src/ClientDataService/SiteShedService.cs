/*
 * Client-side access to the siteshed endpoints, plus the calls that create and update flocks and
 * add flock day records under the same address. Three typed clients are injected, one each for
 * sheds, flocks and day records, because each reads a different DTO. Count and paged reads return
 * server values directly. Writes check for 200 and otherwise return a placeholder: Id -1, or an
 * empty FlockCode for flocks. Before a flock is sent, its total chick count is recomputed from its
 * lines. Exceptions are rethrown.
 */
#region Using Directives

using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using ValriRex.Shared.Models.Standards;

using System.Net;
using System.Net.Http.Json;

#endregion

namespace ValriRex.Services.ClientDataService;

public class SiteShedService : ISiteShedService
{
    private readonly TellerioHttpClient<SiteShedDTO> httpClient;
    private readonly TellerioHttpClient<FlockDTO> httpClientFlocks;
    private readonly TellerioHttpClient<FlockDayRecordDTO> httpClientFlockDayRecord;
    /// <summary>
    /// Read only as a null guard in GetAllBySiteAsync and GetAllWithPagesAsync, which return an
    /// empty list when it is missing.
    /// </summary>
    private readonly IStateManagment stateManagment;
    private const string ApiAddress = "api/siteshed";

    public SiteShedService(TellerioHttpClient<SiteShedDTO> _httpClient, TellerioHttpClient<FlockDTO> _httpClientFlock, TellerioHttpClient<FlockDayRecordDTO> _httpClientFlockDayRecord, IStateManagment _stateManagment)
    {
        httpClient = _httpClient;
        stateManagment = _stateManagment;
        httpClientFlocks = _httpClientFlock;
        httpClientFlockDayRecord = _httpClientFlockDayRecord;

    }

    //return a integer value representing the total number of count in db
    public async Task<long> GetCount()
    {
        // Counts come from the client's GetCountAsync, not from a DTO read, so no SiteShedDTO is
        // parsed here.
        try
        {
            return await httpClient
                .GetCountAsync(ApiAddress + $"/Count");
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<long> GetAdminCount()
    {
        try
        {
            return await httpClient.GetCountAsync(ApiAddress + $"/AdminCount");
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<List<SiteShedDTO>> GetAllBySiteAsync(long siteId)
    {
        try
        {
            if (stateManagment == null)
            {
                return await Task.FromResult(new List<SiteShedDTO>());
            }

            // The parameter name is "SiteId" with a capital S, while other calls here use
            // lowercase names such as "siteShedId".
            string queryStringQuery = $"SiteId={siteId}";
                      
            return await httpClient
                .GetListAsync(ApiAddress + $"/GetAllBySite?{queryStringQuery}");
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<List<SiteShedDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter)
    {
        try
        {
            if (stateManagment == null)
            {
                return await Task.FromResult(new List<SiteShedDTO>());
            }

            string queryStringQuery;
            queryStringQuery = pagingInvoiceParameter.ToQueryString;
            return await httpClient
            .GetListAsync(ApiAddress + $"/GetAll?{queryStringQuery}");
            
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }


    public async Task<List<SiteShedDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter)
    {
        try
        {
            // Unlike GetAllWithPagesAsync, this read has no state-service guard, so it always
            // sends the request.
            string queryStringQuery = pagingInvoiceParameter.ToQueryString;

            return await httpClient.GetListAsync(ApiAddress + $"/AdminGetAll?{queryStringQuery}");
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<SiteShedDTO?> GetByIdAsync(long id)
    {
        try
        {
            string queryStringQuery = "";
            // The shed id is sent under the name "ShedId": id 7 gives "GetById?ShedId=7".
            queryStringQuery += $"ShedId={id}";

            return await httpClient
                .GetAsync(ApiAddress + $"/GetById?{queryStringQuery}");
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }
    public async Task<SiteShedDTO?> AdminGetByIdAsync(long id)
    {
        try
        {
            string queryStringQuery = $"ShedId={id}";
            // Sends the same request to the same GetById endpoint as GetByIdAsync.
            return await httpClient.GetAsync(ApiAddress + $"/GetById?{queryStringQuery}");
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<SiteShedDTO> CreateNewSiteShed(SiteShedDTO newSiteShed)
    {
        try
        {
            var res = await httpClient
            .PostAsync($"{ApiAddress}/createnewsiteshed", newSiteShed);

            if (res.StatusCode == HttpStatusCode.OK)
            {
                // A 200 reply yields the server's shed. Anything else yields Id -1, the same
                // marker that UpdateSiteShed uses.
                return await res.Content.ReadFromJsonAsync<SiteShedDTO>();
            }

            return new SiteShedDTO { Id = -1 };
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }
  
    public async Task<SiteShedDTO?> UpdateSiteShed(SiteShedDTO siteShed)
    {
        try
        {
            var res = await httpClient
            .PostAsync($"{ApiAddress}/UpdateSiteShed", siteShed);

            if (res.StatusCode == HttpStatusCode.OK)
            {
                return await res.Content.ReadFromJsonAsync<SiteShedDTO>();
            }

            return new SiteShedDTO { Id = -1 };
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<bool> DeleteSiteShed(long siteShedId)
    {
        try
        {
            string queryStringQuery = $"siteShedId={siteShedId}";
            var res = await httpClient
            .DeleteAsync(ApiAddress + $"/DeleteSiteShed?{queryStringQuery}");

            // The result comes from the JSON body, not the status code. A body "true" gives true,
            // and a body that is not JSON makes the read throw, which is rethrown.
            return await res.Content.ReadFromJsonAsync<bool>();
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }
    
    
    //FLOCK SERVICES

    public async Task<FlockDTO> CreateNewFlock(FlockDTO newFlock)
    {
        try
        {
            // The flock total is recomputed from its lines before sending, so any total the caller
            // set is overwritten: lines of 100 and 250 chicks give 350, and no lines give 0. A
            // null FlockLines makes Sum throw.
            newFlock.ChicksCount = newFlock.FlockLines.Sum(x => x.ChicksCount);
            var res = await httpClientFlocks.PostAsync($"{ApiAddress}/CreateNewFlock", newFlock);

            if (res.StatusCode == HttpStatusCode.OK)
            {
                return await res.Content.ReadFromJsonAsync<FlockDTO>();
            }

            // An empty FlockCode marks a failed create, because this DTO is not checked by Id.
            return new FlockDTO { FlockCode = "" };
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<FlockDTO> UpdateFlock(FlockDTO FlockBo)
    {
        try
        {
            // The same recomputation as CreateNewFlock, so the total sent on update always matches
            // the lines.
            FlockBo.ChicksCount = FlockBo.FlockLines.Sum(x => x.ChicksCount);
            var res = await httpClientFlocks
            .PostAsync($"{ApiAddress}/UpdateFlock", FlockBo);

            if (res.StatusCode == HttpStatusCode.OK)
            {
                return await res.Content.ReadFromJsonAsync<FlockDTO>();
            }

            return new FlockDTO { FlockCode = "" };
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    public async Task<FlockDayRecordDTO> CreateNewFlockRecord(FlockDayRecordDTO newFlockRecord)
    {
        try
        {
            // Sent through the day-record client, so the 200 reply is read as a FlockDayRecordDTO.
            // Any other status gives Id -1.
            var res = await httpClientFlockDayRecord.PostAsync($"{ApiAddress}/CreateNewFlockDayRecord", newFlockRecord);
            if (res.StatusCode == HttpStatusCode.OK)
            {
                return await res.Content.ReadFromJsonAsync<FlockDayRecordDTO>();
            }

            return new FlockDayRecordDTO() { Id = -1 };
        }
        catch (Exception? exc)
        {
            throw exc;
        }
    }

}
