using ValriRex.Shared.Models.Sites;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// Graph standards attached to a flock. Reads take a string flock code and return a single
    /// FlockGraphStandardDTO. Delete takes the record's long id instead, so callers need that id
    /// from an earlier read.
    /// </summary>
    public interface IFlockGraphStandardsService
    {
        /// <summary>
        /// Method to get the flock graph standards by flock code.
        /// </summary>
        /// <param name="flockCode"></param>
        /// <returns></returns>
        Task<FlockGraphStandardDTO> GetByFlockCode(string flockCode);

        /// <summary>
        /// Method to create a flock graph standards.
        /// </summary>
        /// <param name="businessObject"></param>
        /// <returns></returns>
        Task<FlockGraphStandardDTO> Create(FlockGraphStandardDTO businessObject);

        /// <summary>
        /// Method to update a flock graph standard.
        /// </summary>
        /// <param name="businessObject"></param>
        /// <returns></returns>
        Task<FlockGraphStandardDTO> Update(FlockGraphStandardDTO businessObject);

        /// <summary>
        /// Method to delete a flock graph standard.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<bool> Delete(long id);
    }
}
