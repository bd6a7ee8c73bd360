/*
 * Contract for checking, starting and stopping the sync agent program.
 */
using PartnerIntegration.PartnerInterfaces.Enums;

namespace PartnerIntegration.Core.Interfaces
{
    public interface ISyncAgentProcess
    {
        SyncAgentStatus SyncAgentStatus { get; }
        void Initialize();
        SyncAgentStatus Start();
        SyncAgentStatus Stop();
    }
}
