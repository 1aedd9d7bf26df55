/*
 * Declares an asynchronous contract for SetupDiseaseDTO records: full and active-only lists, their
 * paged forms taking a PagingParameter, an admin paged list and admin lookup, plain lookup by long
 * id, create, update, delete and two long counts.
 */
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    public interface ISetupDiseaseService
    {
        Task<List<SetupDiseaseDTO>> GetAll();

        Task<List<SetupDiseaseDTO>> GetAllActive();

        Task<List<SetupDiseaseDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);

        Task<List<SetupDiseaseDTO>> GetAllActiveWithPagesAsync(PagingParameter pagingInvoiceParameter);

        Task<List<SetupDiseaseDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter);

        Task<SetupDiseaseDTO> AdminGetByIdAsync(long id);

        Task<SetupDiseaseDTO> Create(SetupDiseaseDTO businessObjecdt);

        /// <summary>
        /// Delete takes only the record's long id and returns a bool rather than the removed
        /// record.
        /// </summary>
        Task<bool> Delete(long Id);

        Task<long> GetAdminCount();

        Task<SetupDiseaseDTO> GetByIdAsync(long id);

        Task<long> GetCount();

        Task<SetupDiseaseDTO> Update(SetupDiseaseDTO businessObjecdt);
    }
}
