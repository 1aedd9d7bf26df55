using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// Sales contracts tied to sites and flocks. GetLatestByFlockCode returns a list, so callers
    /// must allow for more than one contract. GetAllBySiteOrFlockCode takes a site id and a flock
    /// code together, and the implementation settles how the two combine. Deletion is by contract
    /// id and reports a bool. There is no update method here.
    /// </summary>
    public interface ISalesContractService
    {
        /// <summary>
        /// Method to get a specified number of rows using the start row number and end row number along with the search parameter.
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        Task<List<SalesContractDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);

        /// <summary>
        /// Method to get the latest sales contract using the flock code.
        /// </summary>
        /// <param name="flockCode"></param>
        /// <returns></returns>
        Task<List<SalesContractDTO>> GetLatestByFlockCode(string flockCode);

        /// <summary>
        /// Method to get a list of sales contract using the site id and flock code.
        /// </summary>
        /// <param name="siteId"></param>
        /// <param name="flockCode"></param>
        /// <returns></returns>
        Task<List<SalesContractDTO>> GetAllBySiteOrFlockCode(long siteId, string flockCode);

        /// <summary>
        /// Method to get a sales contract using the sales contract id.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        Task<SalesContractDTO> GetById(long Id);

        /// <summary>
        /// Method to get the total count of sales contract.
        /// </summary>
        /// <returns></returns>
        Task<long> GetCount();

        /// <summary>
        /// Method to create a new sales contract.
        /// </summary>
        /// <param name="salesContractDTO"></param>
        /// <returns></returns>
        Task<SalesContractDTO> CreateSalesContract(SalesContractDTO salesContractDTO);

        /// <summary>
        /// Method to delete a sales contract using the sales contract id.
        /// </summary>
        /// <param name="salesContractId"></param>
        /// <returns></returns>
        Task<bool> DeleteSalesContract(long salesContractId);
    }
}
