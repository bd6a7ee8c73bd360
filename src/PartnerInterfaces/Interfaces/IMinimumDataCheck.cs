/*
 * Declares no members; MinimumDataCheck implements it as an empty class.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface IMinimumDataCheck
    {
    }
}
