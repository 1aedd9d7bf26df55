/*
 * Declares a single asynchronous call that returns one page of subscription summaries, chosen by
 * the given paging parameter.
 */
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Subscriptions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;

namespace ValriRex.Services.ClientDataService
{
    public interface ISubscriptionSummaryService
    {
        Task<List<SubscriptionSummaryDTO>> GetAllSubscriptionSummaryAsync(PagingParameter pagingInvoiceParameter);
    }

}
