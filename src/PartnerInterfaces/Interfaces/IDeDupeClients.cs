/*
 * Declares no members; DeDupeClientByTaxID implements it as an empty class.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface IDeDupeClients
    {
    }
}
