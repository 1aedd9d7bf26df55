using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// Flocks within sheds, with their day records, liftings and graph data. A flock is addressed
    /// by its string flock code, including in GetByIdAsync, while day records are addressed by a
    /// long daily record id. Paged listing is scoped to one shed by shedId, but GetAllBySiteAsync
    /// returns every flock of a site without paging. Liftings use the FlockLifing model directly,
    /// not a DTO, and can only be created and listed per flock. Day records can be created, read
    /// and updated but not deleted here. GraphDataDTO for charts is built per flock code.
    /// CreateNewFlock and CreateNewFlockRecord also exist on ISiteShedService with the same
    /// signatures.
    /// </summary>
    public interface IShedFlockService
    {
        /// <summary>
        /// Method to get all flock with paging support.
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        Task<List<FlockDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter);

        /// <summary>
        /// Method to create new flock for the given shed.
        /// </summary>
        /// <param name="newFlock"></param>
        /// <returns></returns>
        Task<FlockDTO> CreateNewFlock(FlockDTO newFlock);

        /// <summary>
        /// Method to create new flock records.
        /// </summary>
        /// <param name="newFlockRecord"></param>
        /// <returns></returns>
        Task<FlockDayRecordDTO> CreateNewFlockRecord(FlockDayRecordDTO newFlockRecord);

        /// <summary>
        /// Method to create new flock lift
        /// </summary>
        /// <param name="newFlockLifting"></param>
        /// <returns></returns>
        Task<FlockLifing> CreateNewFlockLifting(FlockLifing newFlockLifting);

        /// <summary>
        /// Method to update a flock day record.
        /// </summary>
        /// <param name="updateFlockRecord"></param>
        /// <returns></returns>
        Task<FlockDayRecordDTO> UpdateFlockDayRecord(FlockDayRecordDTO updateFlockRecord);

        /// <summary>
        /// Method to get the total number of flocks for the admin.
        /// </summary>
        /// <returns></returns>
        Task<long> GetAdminCount();

        /// <summary>
        /// Method to get all flock with paging support by a particular shedId.
        /// </summary>
        /// <param name="shedId"></param>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        Task<List<FlockDTO>> GetAllWithPagesAsync(long shedId, PagingParameter pagingInvoiceParameter);

        /// <summary>
        /// Method to get flock by its code.
        /// </summary>
        /// <param name="flockCode"></param>
        /// <returns></returns>
        Task<FlockDTO> GetByIdAsync(string flockCode);

        /// <summary>
        /// Method to get flock day records using the flock Code.
        /// </summary>
        /// <param name="flockCode"></param>
        /// <returns></returns>
        Task<List<FlockDayRecordDTO>> GetFlockDayRecordByFlockCodeAsync(string flockCode);

        /// <summary>
        /// Method to get flock day record for analytic reporting.
        /// </summary>
        /// <param name="flockCode"></param>
        /// <returns></returns>
        Task<GraphDataDTO> GetFlockGraphsDataByFlockCodeAsync(string flockCode);

        /// <summary>
        /// Method to get flock record using the daily record id.
        /// </summary>
        /// <param name="dailyRecordId"></param>
        /// <returns></returns>
        Task<FlockDayRecordDTO> GetFlockDayRecordByIdAsync(long dailyRecordId);

        /// <summary>
        /// Method to get flock lifting history using the flock cocde.
        /// </summary>
        /// <param name="flockCode"></param>
        /// <returns></returns>
        Task<List<FlockLifing>> GetFlockLiftingHistoryByFlockCode(string flockCode);

        /// <summary>
        /// Method to get flocks by siteId only.
        /// </summary>
        /// <param name="siteId"></param>
        /// <returns></returns>
        Task<List<FlockDTO>> GetAllBySiteAsync(long siteId);

        /// <summary>
        /// Method to get the total number of flocks.
        /// </summary>
        /// <returns></returns>
        Task<long> GetCount();
    }
}
