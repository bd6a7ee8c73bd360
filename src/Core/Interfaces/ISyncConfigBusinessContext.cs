/*
 * Contract for querying the SyncConfig table by tax module, data path and first sync state.
 */
using PartnerIntegration.PartnerInterfaces.Enums;

namespace PartnerIntegration.Core.Interfaces
{
    public interface ISyncConfigBusinessContext
    {
        FirstSyncState GetFirstSyncStateByTaxModuleAndDataPath(TaxModule taxModule, string dataPath);
        bool IsDataPathConfiguredForSync(TaxModule taxModule, string dataPath);
        bool HasFirstSyncSetupCompleted();
    }
}
