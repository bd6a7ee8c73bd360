/*
 * Declares no members; TaxReturnData implements it as an empty class.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface ITaxReturnData
    {
    }
}
