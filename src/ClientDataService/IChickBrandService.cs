/*
 * Contract for creating, updating, deleting and reading chick brands as ChickBrandDTO records
 * keyed by long ids. Reads come as full, active-only and paged lists, with PagingParameter driving
 * the paging; admin reads and counts are split from the ordinary ones.
 */
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;

namespace ValriRex.Services.ClientDataService;

public interface IChickBrandService
{
    Task<List<ChickBrandDTO>> GetAll();
    Task<List<ChickBrandDTO>> GetAllActive();
    Task<List<ChickBrandDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);
    Task<List<ChickBrandDTO>> GetAllActiveWithPagesAsync(PagingParameter pagingInvoiceParameter);
    Task<List<ChickBrandDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter);
    Task<ChickBrandDTO> AdminGetByIdAsync(long id);
    Task<ChickBrandDTO> Create(ChickBrandDTO businessObjecdt);
    Task<bool> Delete(long Id);
    Task<long> GetAdminCount();
    Task<ChickBrandDTO> GetByIdAsync(long id);
    Task<long> GetCount();
    Task<ChickBrandDTO> Update(ChickBrandDTO businessObjecdt);
}
