using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// Placement stages of a shed. Each stage record belongs to a site shed and is named by a stage
    /// string, so GetByPlacementAndShedIdAsync needs both to find one. GetCurrentStateByShedId
    /// returns one record for the stage the shed is in. GetNextPreviousStages works from a stage
    /// name alone, with no shed, so the stage order does not vary per shed. MoveNext and MoveBack
    /// take the current placement record and return a SiteShedPlacementDTO.
    /// InsertUpdateSiteShedPlacement creates or updates in one call, alongside separate create and
    /// update calls. Delete takes the whole record, not an id.
    /// </summary>
    public interface ISiteShedPlacementService
    {

        /// <summary>
        /// Method to get hte records of sitshedplacement using its pagingdata;
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        Task<List<SiteShedPlacementDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);

        /// <summary>
        /// Method to get a list of site shed placements by providing their site shed Id.
        /// </summary>
        /// <param name="siteShedId"></param>
        /// <returns></returns>
        Task<List<SiteShedPlacementDTO>> GetAllBySiteShedIdAsync(long siteShedId);

        /// <summary>
        /// Method to get soleley a single record of site shed placement by providing its identity.
        /// </summary>
        /// <param name="siteShedPlacementId"></param>
        /// <returns></returns>
        Task<SiteShedPlacementDTO> GetByIDAsync(long siteShedPlacementId);

        /// <summary>
        /// Method to get a record of site shed placement by providing its placement name and site shed Id.
        /// </summary>
        /// <param name="siteShedPlacementStage"></param>
        /// <param name="siteShedId"></param>
        /// <returns></returns>
        Task<SiteShedPlacementDTO> GetByPlacementAndShedIdAsync(string siteShedPlacementStage, long siteShedId);

        /// <summary>
        /// Method to get the curret state of shed placement using the site shedId
        /// </summary>
        /// <param name="siteShedId"></param>
        /// <returns></returns>
        Task<SiteShedPlacementDTO> GetCurrentStateByShedId(long siteShedId);

        /// <summary>
        ///  Method to get the Next and Previous Stages using the current stage.
        /// </summary>
        /// <param name="stageName"></param>
        /// <returns></returns>
        Task<SiteShedPlacementDTO_NextPreviousStages> GetNextPreviousStages(string stageName);

        /// <summary>
        /// Method to create a new Site Shed Placement Stage.
        /// </summary>
        /// <param name="newSiteShedPlacementRequest"></param>
        /// <returns></returns>
        Task<SiteShedPlacementDTO> CreateNewSiteShedPlacement(SiteShedPlacementDTO newSiteShedPlacementRequest);

        /// <summary>
        /// Method to update a Site Shed Placement Stage.
        /// </summary>
        /// <param name="updateSiteShedPlacementRequest"></param>
        /// <returns></returns>
        Task<SiteShedPlacementDTO> UpdateSiteShedPlacement(SiteShedPlacementDTO updateSiteShedPlacementRequest);

        /// <summary>
        /// Method to create or update a Site Shed Placement Stage.
        /// </summary>
        /// <param name="updateSiteShedPlacementRequest"></param>
        /// <returns></returns>
        Task<SiteShedPlacementDTO> InsertUpdateSiteShedPlacement(SiteShedPlacementDTO updateSiteShedPlacementRequest);

        /// <summary>
        /// Method to go the next placement stage.
        /// </summary>
        /// <param name="businessObject"></param>
        /// <returns></returns>
        Task<SiteShedPlacementDTO> MoveNext(SiteShedPlacementDTO businessObject);

        /// <summary>
        /// Method to go bach to a previous placement stage.
        /// </summary>
        /// <param name="businessObject"></param>
        /// <returns></returns>
        Task<SiteShedPlacementDTO> MoveBack(SiteShedPlacementDTO businessObject);

        /// <summary>
        /// Method to delete a stage record.
        /// </summary>
        /// <param name="businessObject"></param>
        /// <returns></returns>
        Task<bool> Delete(SiteShedPlacementDTO businessObject);
    }
}
