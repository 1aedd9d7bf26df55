using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// Lifting requests for flocks. GetAllByFlockAsync returns a single FlockLiftingRequestDTO for
    /// the flock code, not a list. Paged listing takes a PagingParameter, and create and update
    /// each take and return one FlockLiftingRequestDTO. No delete or count is exposed here.
    /// </summary>
    public interface IFlockLiftingRequestService
    {
        /// <summary>
        /// Method to get a specified number of rows using the start row number and end row number along with the search parameter.
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        Task<List<FlockLiftingRequestDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);

        /// <summary>
        /// Method to get a flock lifting request using the flock code.
        /// </summary>
        /// <param name="flockCode"></param>
        /// <returns></returns>
        Task<FlockLiftingRequestDTO> GetAllByFlockAsync(string flockCode);

        /// <summary>
        /// Method to get a flock lifting request using the id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<FlockLiftingRequestDTO> GetByIdAsync(long id);

        /// <summary>
        /// Method to save a new flock lifting request.
        /// </summary>
        /// <param name="newFlockLiftingRequest"></param>
        /// <returns></returns>
        Task<FlockLiftingRequestDTO> CreateNewFlockLiftingRequest(FlockLiftingRequestDTO newFlockLiftingRequest);

        /// <summary>
        /// Method to update flock lifting request.
        /// </summary>
        /// <param name="updateFlockLiftingRequest"></param>
        /// <returns></returns>
        Task<FlockLiftingRequestDTO> UpdateFlockLiftingRequest(FlockLiftingRequestDTO updateFlockLiftingRequest);
    }
}
