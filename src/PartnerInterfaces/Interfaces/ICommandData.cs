/*
 * Declares no members; CommandData implements it as an empty class.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface ICommandData
    {
    }
}
