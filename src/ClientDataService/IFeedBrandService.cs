/*
 * Declares an asynchronous contract for FeedBrandDTO records: full, active-only, paged and
 * admin-prefixed reads, lookup by long id, create, update, delete and two counts returned as long.
 */
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    public interface IFeedBrandService
    {
        Task<List<FeedBrandDTO>> GetAll();

        Task<List<FeedBrandDTO>> GetAllActive();

        Task<List<FeedBrandDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);

        Task<List<FeedBrandDTO>> GetAllActiveWithPagesAsync(PagingParameter pagingInvoiceParameter);

        Task<List<FeedBrandDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter);

        Task<FeedBrandDTO> AdminGetByIdAsync(long id);

        Task<FeedBrandDTO> Create(FeedBrandDTO businessObjecdt);

        /// <summary>
        /// Delete takes only the long id and reports a bool outcome, whereas Create and Update hand
        /// back a FeedBrandDTO.
        /// </summary>
        Task<bool> Delete(long Id);

        Task<long> GetAdminCount();

        Task<FeedBrandDTO> GetByIdAsync(long id);

        Task<long> GetCount();

        Task<FeedBrandDTO> Update(FeedBrandDTO businessObjecdt);
    }
}
