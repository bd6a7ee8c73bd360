/*
 * Hands out the firm command, sync command and tax return data objects.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface IPartnerIntegrationCommandFactory
    {
        IFirmCommand GetFirmCommand();
        ISyncCommand GetSyncCommand();
        ITaxReturnData GetTaxReturnData();
    }
}
