/*
 * Declares an asynchronous contract for SetupAdminRouteDTO records with the same member set as the
 * feed brand, disease, medicine and vaccine services: plain, active-only, paged and admin-prefixed
 * reads, lookup by long id, create, update, delete and counts.
 */
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    public interface ISetupAdminRouteService
    {
        Task<List<SetupAdminRouteDTO>> GetAll();

        Task<List<SetupAdminRouteDTO>> GetAllActive();

        Task<List<SetupAdminRouteDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);

        Task<List<SetupAdminRouteDTO>> GetAllActiveWithPagesAsync(PagingParameter pagingInvoiceParameter);

        Task<List<SetupAdminRouteDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter);

        /// <summary>
        /// The admin lookup and the plain GetByIdAsync both take a long id and both return a single
        /// SetupAdminRouteDTO.
        /// </summary>
        Task<SetupAdminRouteDTO> AdminGetByIdAsync(long id);

        Task<SetupAdminRouteDTO> Create(SetupAdminRouteDTO businessObjecdt);

        Task<bool> Delete(long Id);

        Task<long> GetAdminCount();

        Task<SetupAdminRouteDTO> GetByIdAsync(long id);

        Task<long> GetCount();

        Task<SetupAdminRouteDTO> Update(SetupAdminRouteDTO businessObjecdt);
    }
}
