using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Standards;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// Standards handled through StandardDataPointsUserHeaderDTO. GetLatest takes an int breed id
    /// while GetByBreedId takes a long, so a caller holding a long must narrow it for GetLatest.
    /// Values above int.MaxValue (2,147,483,647) do not fit. IsBaseStandard chooses whether
    /// GetByBreedId asks for the base standard. Delete takes the whole DTO rather than an id.
    /// </summary>
    public interface IStandardDataPointUserService
    {
        /// <summary>
        /// Method to get the total number of standard data points user.
        /// </summary>
        /// <returns></returns>
        Task<long> GetCount();

        /// <summary>
        /// Method to get all standard user data with paging support.
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        Task<List<StandardDataPointsUserHeaderDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);

        /// <summary>
        /// Method to get the latest standard.
        /// </summary>
        /// <param name="breedId"></param>
        /// <returns></returns>
        Task<StandardDataPointsUserHeaderDTO> GetLatest(int breedId);

        /// <summary>
        /// Method to get standard data point by id.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        Task<StandardDataPointsUserHeaderDTO> GetById(long Id);

        /// <summary>
        /// Method to get standard data point by breed id.
        /// </summary>
        /// <param name="breedId"></param>
        /// <param name="IsBaseStandard"></param>
        /// <returns></returns>
        Task<StandardDataPointsUserHeaderDTO> GetByBreedId(long breedId, bool IsBaseStandard);

        /// <summary>
        /// Method to get all standard names
        /// </summary>
        /// <returns></returns>
        Task<List<StandardDataPointsUserHeaderDTO>> GetAllStandardNames();

        /// <summary>
        /// Method to create a standard.
        /// </summary>
        /// <param name="businessObject"></param>
        /// <returns></returns>
        Task<StandardDataPointsUserHeaderDTO> Create(StandardDataPointsUserHeaderDTO businessObject);

        /// <summary>
        /// Method to update a standard.
        /// </summary>
        /// <param name="businessObject"></param>
        /// <returns></returns>
        Task<StandardDataPointsUserHeaderDTO> Update(StandardDataPointsUserHeaderDTO businessObject);

        /// <summary>
        /// Method to delete a standard data point user.
        /// </summary>
        /// <param name="bo"></param>
        /// <returns></returns>
        Task<bool> Delete(StandardDataPointsUserHeaderDTO bo);
    }
}
