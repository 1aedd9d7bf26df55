/*
 * Declares the asynchronous contract for subscription ledger summaries, read by numeric id, by
 * user id or as a paged list, and written through two separate insert-or-update calls.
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
    public interface ISubscriptionLedgerSummaryService
    {
        Task<SubscriptionLedgerSummaryDTO> GetByIdAsync(long subscriptionLedgerSummaryId);
        Task<SubscriptionLedgerSummaryDTO> GetByUserIdAsync(string userId);
        Task<List<SubscriptionLedgerSummaryDTO>> GetAllAsync(PagingParameter pagingInvoiceParameter);
        /// <summary>
        /// Purchased and consumed figures are saved through different calls; each takes a whole
        /// summary DTO and returns one.
        /// </summary>
        Task<SubscriptionLedgerSummaryDTO> InsertUpdatePurchased(SubscriptionLedgerSummaryDTO subscriptionLedgerSummaryDTO);
        Task<SubscriptionLedgerSummaryDTO> InsertUpdateConsumed(SubscriptionLedgerSummaryDTO subscriptionLedgerSummaryDTO);
    }

}
