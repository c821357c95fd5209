/*
 * Contract pairing RestoreData and PersistData, implemented by PersistAndRestoreService.
 */
namespace Daltevia.Contracts.Services
{
    public interface IPersistAndRestoreService
    {
        void RestoreData();

        void PersistData();
    }
}
