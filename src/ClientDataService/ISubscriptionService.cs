/*
 * Declares the asynchronous contract for subscriptions: reading by id, as a paged list or by user,
 * counting a user's free subscriptions, and writing through one insert-or-update call and two
 * narrower updates.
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
    public interface ISubscriptionService
    {
        Task<SubscriptionDTO> GetByIdAsync(long subscriptionId);
        Task<List<SubscriptionDTO>> GetAllAsync(PagingParameter pagingInvoiceParameter);
        Task<List<SubscriptionDTO>> GetByUserIdAsync(string userId);
        /// <summary>
        /// Gives a count, not the subscriptions themselves.
        /// </summary>
        Task<long> GetFreeSubscriptionCountByUserIdAsync(string userId);
        Task<SubscriptionDTO> InsertUpdateSubscription(SubscriptionDTO subscriptionDTO);
        /// <summary>
        /// The status and upload file name updates each take a full DTO.
        /// </summary>
        Task<SubscriptionDTO> UpdateSubscriptionStatus(SubscriptionDTO subscriptionDTO);
        Task<SubscriptionDTO> UpdateUploadFileName(SubscriptionDTO subscriptionDTO);
    }
}
