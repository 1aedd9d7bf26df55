using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Subscriptions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// Subscription ledger entries. GetByUserIdAsync returns a list for a string user id, so one
    /// user can have several entries, while a single entry is keyed by a long id. Saving goes
    /// through one insert-or-update call.
    /// </summary>
    public interface ISubscriptionLedgerService
    {
        /// <summary>
        /// Method to get all by paging.
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        Task<List<SubscriptionLedgerDTO>> GetAllAsync(PagingParameter pagingInvoiceParameter);

        /// <summary>
        /// Method to get by Id.
        /// </summary>
        /// <param name="subscriptionLedgerId"></param>
        /// <returns></returns>
        Task<SubscriptionLedgerDTO> GetByIdAsync(long subscriptionLedgerId);

        /// <summary>
        /// Method to get by user Id.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        Task<List<SubscriptionLedgerDTO>> GetByUserIdAsync(string userId);

        /// <summary>
        /// Method to insert or update a SubscriptionLedger.
        /// </summary>
        /// <param name="subscriptionLedgerDTO"></param>
        /// <returns></returns>
        Task<SubscriptionLedgerDTO> InsertUpdateSubscriptionLedger(SubscriptionLedgerDTO subscriptionLedgerDTO);
    }
}
