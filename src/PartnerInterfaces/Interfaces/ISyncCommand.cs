/*
 * Declares no members; SyncCommand implements it as an empty class.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface ISyncCommand
    {
    }
}
