/*
 * Implements IPersistAndRestoreService with empty methods, so both calls return without doing
 * anything.
 */
using Daltevia.Contracts.Services;

namespace Daltevia.Services
{
    public class PersistAndRestoreService : IPersistAndRestoreService
    {
        public void PersistData()
        {
        }

        public void RestoreData()
        {
        }
    }
}
