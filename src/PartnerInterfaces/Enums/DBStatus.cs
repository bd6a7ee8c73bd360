/*
 * Result of SyncDB.Setup: usable, rebuilt after damage, or unusable.
 */
namespace PartnerIntegration.PartnerInterfaces.Enums
{
    public enum DBStatus
    {
        READY,
        CORRUPT_DB_RESET,
        NOT_READY
    }
}
