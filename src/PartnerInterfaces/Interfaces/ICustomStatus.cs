/*
 * Declares no members; CustomStatus implements it as an empty class.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface ICustomStatus
    {
    }
}
