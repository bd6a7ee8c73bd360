/*
 * Declares no members; FilingStatus implements it as an empty class.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface ITaxFilingStatus
    {
    }
}
