/*
 * Contract for handing the product callback to the integration.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface IPartnerIntegrationCallBackMgr
    {
        void SetProductCallBackInterface(IProductCallBack productCallBack);
    }
}
