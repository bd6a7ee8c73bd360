/*
 * Declares no members; TaxFiling implements it as an empty class.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface ITaxFiling
    {
    }
}
