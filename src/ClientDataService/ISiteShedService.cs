using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// Sheds of sites, plus flock creation and update. Admin calls span all sites, and
    /// GetAllBySiteAsync narrows to one site without paging. CreateNewFlock and
    /// CreateNewFlockRecord have the same signatures as the methods of those names on
    /// IShedFlockService. Flock update is offered only here, as UpdateFlock. Shed records are keyed
    /// by long id. DeleteSiteShed is documented to apply only to a shed without a flock, and it
    /// reports its outcome as a bool.
    /// </summary>
    public interface ISiteShedService
    {
        /// <summary>
        /// Method to get all site shed with paging support using all sites.
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        Task<List<SiteShedDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter);

        /// <summary>
        /// Method to get a site shed using its id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<SiteShedDTO> AdminGetByIdAsync(long id);

        /// <summary>
        /// Method to save details of new site shed.
        /// </summary>
        /// <param name="newSiteShed"></param>
        /// <returns></returns>
        Task<SiteShedDTO> CreateNewSiteShed(SiteShedDTO newSiteShed);

        /// <summary>
        /// Method to save new flock.
        /// </summary>
        /// <param name="newFlock"></param>
        /// <returns></returns>
        Task<FlockDTO> CreateNewFlock(FlockDTO newFlock);

        /// <summary>
        /// Method to create flock record.
        /// </summary>
        /// <param name="newFlockRecord"></param>
        /// <returns></returns>
        Task<FlockDayRecordDTO> CreateNewFlockRecord(FlockDayRecordDTO newFlockRecord);

        /// <summary>
        /// Method to update an already existing flock.
        /// </summary>
        /// <param name="FlockBo"></param>
        /// <returns></returns>
        Task<FlockDTO> UpdateFlock(FlockDTO FlockBo);

        /// <summary>
        /// Method to get total number of admin site sheds.
        /// </summary>
        /// <returns></returns>
        Task<long> GetAdminCount();

        /// <summary>
        /// Method to get all site shed with paging support.
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        Task<List<SiteShedDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);

        /// <summary>
        /// Method to get siteshed by its id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<SiteShedDTO> GetByIdAsync(long id);

        /// <summary>
        /// Method to get sheds by siteId only.
        /// </summary>
        /// <param name="siteId"></param>
        /// <returns></returns>
        Task<List<SiteShedDTO>> GetAllBySiteAsync(long siteId);

        /// <summary>
        /// Method to get the total number of sheds.
        /// </summary>
        /// <returns></returns>
        Task<long> GetCount();

        /// <summary>
        /// Method to update an existing site shed.
        /// </summary>
        /// <param name="siteShed"></param>
        /// <returns></returns>
        Task<SiteShedDTO> UpdateSiteShed(SiteShedDTO siteShed);

        /// <summary>
        /// Method to delete a siteShed which does not have a flock yet.
        /// </summary>
        /// <param name="siteShedId"></param>
        /// <returns></returns>
        Task<bool> DeleteSiteShed(long siteShedId);
    }
}
