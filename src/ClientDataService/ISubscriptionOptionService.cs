/*
 * Declares the asynchronous contract for subscription options: reading by id, as a paged list or
 * by published flag, plus a general insert-or-update and a separate update for the popular
 * setting.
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
    public interface ISubscriptionOptionService
    {
        Task<SubscriptionOptionDTO> GetByIdAsync(long subscriptionOptionId);
        Task<List<SubscriptionOptionDTO>> GetAllAsync(PagingParameter pagingInvoiceParameter);
        /// <summary>
        /// isPublished is nullable, so a caller may pass null as well as true or false.
        /// </summary>
        Task<List<SubscriptionOptionDTO>> GetByPublishedAsync(bool? isPublished);
        Task<SubscriptionOptionDTO> InsertUpdateSubscriptionOption(SubscriptionOptionDTO subscriptionOptionDTO);
        Task<SubscriptionOptionDTO> UpdatePopularSubscriptionOption(SubscriptionOptionDTO subscriptionOptionDTO);
    }

}
