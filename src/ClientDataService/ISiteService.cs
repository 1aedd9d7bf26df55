using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// Sites of farms. GetCount, GetAllWithPagesAsync, GetByIdAsync and CreateNewSite are
    /// documented as scoped to the current user, and the admin calls as covering every site. No
    /// user id is passed, so that scope comes from the caller's identity. A site has a single
    /// supervisor slot: AssignSupervisor stores both a user id and a display name, and
    /// RemoveAssignedSupervisor needs only the site id. DeleteSite is documented to work only while
    /// the site has no flock, and it reports its outcome as a bool.
    /// </summary>
    public interface ISiteService
    {
        /// <summary>
        /// Method to get total number of sites available for the currently logged in user.
        /// </summary>
        /// <returns></returns>
        Task<long> GetCount();

        /// <summary>
        /// Method to get the total number of sites.
        /// </summary>
        /// <returns></returns>
        Task<long> GetAdminCount();

        /// <summary>
        /// Method to get a specified number of rows using the start row number and end row number along with the search parameter.
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        Task<List<SiteDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);

        /// <summary>
        /// Method to get a specified number of rows using the start row number and end row number along with the search parameter.
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        Task<List<SiteDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter);

        /// <summary>
        /// Method to get a site of the currently logged in user using the site id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<SiteDTO> GetByIdAsync(long id);

        /// <summary>
        /// Method to get a specific site record using the site id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<SiteDTO> AdminGetByIdAsync(long id);

        /// <summary>
        /// Method to create a new Site for the currently logged in user.
        /// </summary>
        /// <param name="newSite"></param>
        /// <returns></returns>
        Task<SiteDTO> CreateNewSite(SiteDTO newSite);

        /// <summary>
        /// Method to update an already existing site.
        /// </summary>
        /// <param name="newSite"></param>
        /// <returns></returns>
        Task<SiteDTO> UpdateSite(SiteDTO newSite);

        /// <summary>
        /// Method to assign user as site super visor.
        /// </summary>
        /// <param name="SiteId"></param>
        /// <param name="SupervisorUserId"></param>
        /// <param name="SupervisorName"></param>
        /// <returns></returns>
        Task<bool> AssignSupervisor(long SiteId, string SupervisorUserId, string SupervisorName);

        /// <summary>
        /// Method to remove an assigned supervisor from site.
        /// </summary>
        /// <param name="SiteId"></param>
        /// <returns></returns>
        Task<bool> RemoveAssignedSupervisor(long SiteId);

        /// <summary>
        /// Method to delete a site if it does not have any flock yet.
        /// </summary>
        /// <param name="SiteId"></param>
        /// <returns></returns>
        Task<bool> DeleteSite(long SiteId);
    }
}
