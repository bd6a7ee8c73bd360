/*
 * Progress of the first sync, read from SyncConfig by name.
 */
namespace PartnerIntegration.PartnerInterfaces.Enums
{
    public enum FirstSyncState
    {
        NOT_STARTED,
        IN_PROGRESS,
        COMPLETED
    }
}
