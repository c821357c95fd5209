using System.Collections.Generic;
using System.Threading.Tasks;
using DalteviaHub;

namespace Daltevia.Contracts.Services
{
    /// <summary>
    /// The setup list and each setup's details.
    /// </summary>
    public interface ISetupService
    {
        Task<IEnumerable<PosSetup>> GetListAsync();

        Task<IEnumerable<PosSetupDetails>> GetSetupDetailsAsync(int setupId);
    }
}
