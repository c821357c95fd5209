/*
 * Reads the setup list in SetupId order and the detail rows of one setup. Each call uses its own
 * AppDbContext and loads the rows with ToListAsync before the context is disposed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Daltevia.Contracts.Services;
using DalteviaHub;

namespace Daltevia.Services
{
    public class SetupService : ISetupService
    {
        public async Task<IEnumerable<PosSetup>> GetListAsync()
        {
            using AppDbContext db = new();
            return await db.PosSetups.OrderBy(s => s.SetupId).ToListAsync();
        }

        public async Task<IEnumerable<PosSetupDetails>> GetSetupDetailsAsync(int setupId)
        {
            using AppDbContext db = new();
            // An unknown setupId gives an empty list.
            return await db.PosSetupDetails.Where(d => d.SetupId == setupId).ToListAsync();
        }
    }
}
