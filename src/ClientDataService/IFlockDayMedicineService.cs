using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// Daily medicine records for flocks. Records are reached by long id or through the full or
    /// paged lists. Unlike the vaccination service, this one has no flock-code lookup and no
    /// delete. GetCount and GetAdminCount both return a long total, and the implementation decides
    /// which records each one includes.
    /// </summary>
    public interface IFlockDayMedicineService
    {
        /// <summary>
        /// Method to create a flock day medicine record.
        /// </summary>
        /// <param name="businessObjecdt"></param>
        /// <returns></returns>
        Task<FlockDayMedicineDTO> Create(FlockDayMedicineDTO businessObjecdt);

        /// <summary>
        /// Method to get the total flock day medicine count.
        /// </summary>
        /// <returns></returns>
        Task<long> GetAdminCount();

        /// <summary>
        /// Method to get all flock day medicine records.
        /// </summary>
        /// <returns></returns>
        Task<List<FlockDayMedicineDTO>> GetAll();

        /// <summary>
        /// Method to get all flock day medicine with paging support.
        /// </summary>
        /// <param name="pagingInvoiceParameter"></param>
        /// <returns></returns>
        Task<List<FlockDayMedicineDTO>> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);

        /// <summary>
        /// Method to get the a flock day medicine by id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<FlockDayMedicineDTO> GetByIdAsync(long id);

        /// <summary>
        /// Method to get the total flock day medicine count.
        /// </summary>
        /// <returns></returns>
        Task<long> GetCount();

        /// <summary>
        /// Method to update a flock day medicine.
        /// </summary>
        /// <param name="businessObjecdt"></param>
        /// <returns></returns>
        Task<FlockDayMedicineDTO> Update(FlockDayMedicineDTO businessObjecdt);
    }
}
