using ValriRex.Shared.Models.Standards;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// Vaccination standards per site and flock. Lists are read by site id and flock code together.
    /// Inserts and updates go through one batch call that takes and returns a list, so new and
    /// existing entries are saved together. Delete takes the whole DTO.
    /// </summary>
    public interface IStandardDataPointVaccinationService
    {
        /// <summary>
        /// Method to get a list of standards using the site id and flock code.
        /// </summary>
        /// <param name="siteId"></param>
        /// <param name="flockCode"></param>
        /// <returns></returns>
        Task<List<StandardDataPointVaccinationDTO>> GetAllBySiteIdFlockCodeAsync(long siteId, string flockCode);

        /// <summary>
        /// Method to get a standard by id.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        Task<StandardDataPointVaccinationDTO> GetByIdAsync(long Id);

        /// <summary>
        /// Method to insert or update a list of standrds.
        /// </summary>
        /// <param name="standardDataPointVaccinationDTO"></param>
        /// <returns></returns>
        Task<List<StandardDataPointVaccinationDTO>> InsertUpdateStandardsAsync(List<StandardDataPointVaccinationDTO> standardDataPointVaccinationDTO);

        /// <summary>
        /// Method to delete a standard.
        /// </summary>
        /// <param name="standardDataPointVaccinationDTO"></param>
        /// <returns></returns>
        Task<bool> DeleteStandardAsync(StandardDataPointVaccinationDTO standardDataPointVaccinationDTO);
    }
}
