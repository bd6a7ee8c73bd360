/*
 * Sync agent process state. UNKNOWN is the default until Initialize finds the agent file.
 */
namespace PartnerIntegration.PartnerInterfaces.Enums
{
    public enum SyncAgentStatus
    {
        UNKNOWN,
        RUNNING,
        STOPPED
    }
}
