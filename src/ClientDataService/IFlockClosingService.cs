using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// Flock closings use the FlockClosing model itself rather than a DTO. A closing is either
    /// created from a record the caller builds or generated for one flock from its string flock
    /// code. Listing is paged through PagingParameter.
    /// </summary>
    public interface IFlockClosingService
    {
        /// <summary>
        /// Method to get all flock closings with paging.
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        Task<List<FlockClosing>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);

        /// <summary>
        ///  Method to get the total count of all flock closings.
        /// </summary>
        /// <returns></returns>
        Task<long> GetCount();

        /// <summary>
        /// Method to create a flock closing record.
        /// </summary>
        /// <param name="businessObject"></param>
        /// <returns></returns>
        Task<FlockClosing> CreateFlockClosing(FlockClosing businessObject);

        /// <summary>
        /// Method to auto generate flock closing record for the given flockcode.
        /// </summary>
        /// <param name="flockCode"></param>
        /// <returns>FlockClosing</returns>
        Task<FlockClosing> GenerateByFlockCode(string flockCode);
    }
}
