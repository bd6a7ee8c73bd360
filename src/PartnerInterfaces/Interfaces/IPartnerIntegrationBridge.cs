/*
 * Host-facing contract of the bridge. It hands out the two configs and a command factory, answers
 * sync DB questions by tax module and data path, and starts or stops the sync agent.
 * GetClientsWithNoEngagement returns a non-generic IList, which AppViewModel passes straight to
 * the view for binding.
 */
using PartnerIntegration.PartnerInterfaces.Enums;
using System.Collections;

namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface IPartnerIntegrationBridge
    {
        ICloudIntegrationConfig GetCloudIntegrationConfig();
        IPartnerIntegrationCommandFactory GetPartnerIntegrationCommandFactory();
        ISyncAgentConfig GetSyncAgentConfig();
        FirstSyncState GetFirstSyncState();
        SyncAgentStatus GetSyncAgentStatus();
        bool IsDataPathConfiguredForSync(TaxModule taxModule, string dataPath);
        bool HasFirstSyncSetupCompleted();
        SyncAgentStatus ActivateSyncAgent(bool toActivate);
        void SetPreviousYearIntegrationState(bool isAlreadyIntegrated);
        IList GetClientsWithNoEngagement(TaxModule taxModule, string dataPath);
    }
}
