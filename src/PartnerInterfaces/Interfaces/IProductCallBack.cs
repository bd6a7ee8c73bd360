/*
 * Marker the host implements and passes to the bridge; it declares no members.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface IProductCallBack
    {
    }
}
