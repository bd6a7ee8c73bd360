/*
 * Declares no members; FirmCommand implements it and is returned by the command factory.
 */
namespace PartnerIntegration.PartnerInterfaces.Interfaces
{
    public interface IFirmCommand
    {
    }
}
