/*
 * Declares no members; SyncClient implements it as an empty class.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface ISyncClient
    {
    }
}
