/*
 * Declares asynchronous access to user activity records, read one page at a time through a paging
 * parameter, with a separate call that returns the total count.
 */
using ValriRex.Shared.Models.Dashboard;
using ValriRex.Shared;
using ValriRex.Shared.Models.RequestFeatures;
using System.Collections.Generic;
using System.Net.Http.Json;
using System.Threading.Tasks;
using static System.Net.WebRequestMethods;

namespace ValriRex.Services.ClientDataService
{
    public interface IUserActivityService
    {
        Task<List<UserActivity>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);
        Task<long> GetCount();

    }

}
