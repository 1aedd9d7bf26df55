/*
 * Declares an asynchronous contract for SetupVaccineDTO records: whole and active-only lists,
 * paged versions of both plus an admin paged list, admin and plain lookups by long id, create,
 * update, delete and two counts.
 */
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    public interface ISetupVaccineService
    {
        Task<List<SetupVaccineDTO>> GetAll();

        Task<List<SetupVaccineDTO>> GetAllActive();

        Task<List<SetupVaccineDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);

        Task<List<SetupVaccineDTO>> GetAllActiveWithPagesAsync(PagingParameter pagingInvoiceParameter);

        Task<List<SetupVaccineDTO>> AdminGetAllWithPages(PagingParameter pagingInvoiceParameter);

        Task<SetupVaccineDTO> AdminGetByIdAsync(long id);

        /// <summary>
        /// Create and Update each take a SetupVaccineDTO and return a SetupVaccineDTO, while Delete
        /// works from the id alone.
        /// </summary>
        Task<SetupVaccineDTO> Create(SetupVaccineDTO businessObjecdt);

        Task<bool> Delete(long Id);

        Task<long> GetAdminCount();

        Task<SetupVaccineDTO> GetByIdAsync(long id);

        Task<long> GetCount();

        Task<SetupVaccineDTO> Update(SetupVaccineDTO businessObjecdt);
    }
}
