/*
 * Contract for creating, updating, deleting and reading chick breeds as ChickBreedDTO records
 * keyed by long ids. Reads come as full, active-only and paged lists, with PagingParameter driving
 * the paging; admin reads and counts are split from the ordinary ones.
 */
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;

namespace ValriRex.Services.ClientDataService;

public interface IChickBreedService {
    Task<List<ChickBreedDTO>> GetAll();
    Task<List<ChickBreedDTO>> GetAllActive();
    Task<List<ChickBreedDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);
    Task<List<ChickBreedDTO>> GetAllActiveWithPagesAsync(PagingParameter pagingInvoiceParameter);
    Task<List<ChickBreedDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter);
    Task<ChickBreedDTO> AdminGetByIdAsync(long id);
    Task<ChickBreedDTO> Create(ChickBreedDTO businessObjecdt);
    Task<bool> Delete(long Id);
    Task<long> GetAdminCount();
    Task<ChickBreedDTO> GetByIdAsync(long id);
    Task<long> GetCount();
    Task<ChickBreedDTO> Update(ChickBreedDTO businessObjecdt);
}
