/*
 * Declares an asynchronous contract for SetupMedicineDTO records, offering full, active-only,
 * paged and admin-prefixed reads, single lookups by long id, create, update, delete, and separate
 * plain and admin counts returned as long.
 */
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    public interface ISetupMedicineService
    {
        Task<List<SetupMedicineDTO>> GetAll();

        Task<List<SetupMedicineDTO>> GetAllActive();

        Task<List<SetupMedicineDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);

        Task<List<SetupMedicineDTO>> GetAllActiveWithPagesAsync(PagingParameter pagingInvoiceParameter);

        Task<List<SetupMedicineDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter);

        Task<SetupMedicineDTO> AdminGetByIdAsync(long id);

        Task<SetupMedicineDTO> Create(SetupMedicineDTO businessObjecdt);

        Task<bool> Delete(long Id);

        /// <summary>
        /// GetAdminCount and GetCount take no arguments, so this contract does not itself define
        /// how their scopes differ.
        /// </summary>
        Task<long> GetAdminCount();

        Task<SetupMedicineDTO> GetByIdAsync(long id);

        Task<long> GetCount();

        Task<SetupMedicineDTO> Update(SetupMedicineDTO businessObjecdt);
    }
}
