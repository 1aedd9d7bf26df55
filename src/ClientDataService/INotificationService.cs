using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.SystemCore;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// Notifications for users and admins. The pending count, the pending list and UpdateAllAsRead
    /// take no user argument, so the signed-in identity of the caller decides whose notifications
    /// they touch. UpdateSelectedAsRead marks one notification and returns a Notification.
    /// UpdateAllAsRead reports its outcome as a bool.
    /// </summary>
    public interface INotificationService
    {
        /// <summary>
        /// Method to get all notification using the paging parameter.
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        Task<List<Notification>> GetAllWithPages(PagingParameter pagingInvoiceParameter);

        /// <summary>
        /// Method to get total number of notification.
        /// </summary>
        /// <returns></returns>
        Task<long> GetCount();

        /// <summary>
        /// Method to get total number of notification.
        /// </summary>
        /// <returns></returns>
        Task<long> Count();

        /// <summary>
        /// Method to get total number of unread notification for the currently logged in user.
        /// </summary>
        /// <returns></returns>
        Task<long> GetNotificationPendingCount();

        /// <summary>
        /// Method to get all unread notification for the currently logged in user.
        /// </summary>
        /// <returns></returns>
        Task<List<Notification>> GetNotificationPendingList();

        /// <summary>
        /// Method to get total number of notification.
        /// </summary>
        /// <returns></returns>
        Task<long> GetAdminCount();

        /// <summary>
        /// Method to update particular notification to be read..
        /// </summary>
        /// <param name="notification"></param>
        /// <returns></returns>
        Task<Notification> UpdateSelectedAsRead(Notification notification);

        /// <summary>
        /// Method to update all notification to be read for the currently logged in user..
        /// </summary>
        /// <returns></returns>
        Task<bool> UpdateAllAsRead();
    }
}
