using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// Daily vaccination records for flocks. A record is reached by its long id, or a flock's
    /// records are reached by its string flock code. The flock-code lookup returns a list, so one
    /// flock can hold several vaccination records. Create and Update return the same DTO type they
    /// take, and Delete reports its outcome as a bool.
    /// </summary>
    public interface IFlockDayVaccinationService
    {
        /// <summary>
        /// Method to get the total flock day vaccination count.
        /// </summary>
        /// <returns></returns>
        Task<long> GetAdminCount();

        /// <summary>
        /// Method to get all flock day vaccination records.
        /// </summary>
        /// <returns></returns>
        Task<List<FlockDayVaccinationDTO>> GetAll();

        /// <summary>
        /// Method to get all flock day vaccination records with paging support.
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        Task<List<FlockDayVaccinationDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);

        /// <summary>
        /// Method to get the a flock day vaccination by id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<FlockDayVaccinationDTO> GetByIdAsync(long id);

        /// <summary>
        /// Method to get the a flock day vaccination by flockcode.
        /// </summary>
        /// <param name="flockCode"></param>
        /// <returns></returns>
        Task<List<FlockDayVaccinationDTO>> GetByFlockCodeAsync(string flockCode);

        /// <summary>
        /// Method to get the total flock day vaccination count.
        /// </summary>
        /// <returns></returns>
        Task<long> GetCount();

        /// <summary>
        /// Method to create a flock day vaccination record.
        /// </summary>
        /// <param name="businessObjecdt"></param>
        /// <returns></returns>
        Task<FlockDayVaccinationDTO> Create(FlockDayVaccinationDTO businessObjecdt);

        /// <summary>
        /// Method to update a flock day vaccination.
        /// </summary>
        /// <param name="businessObjecdt"></param>
        /// <returns></returns>
        Task<FlockDayVaccinationDTO> Update(FlockDayVaccinationDTO businessObjecdt);

        /// <summary>
        /// Method to delete a flock day vaccination.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        Task<bool> Delete(long Id);
    }
}
