/*
 * Contract for a pair of settable horizontal and vertical DPI values.
 */
namespace PartnerIntegration.UI.Interfaces
{
    public interface ISystemGraphicsInfo
    {
        float DpiX { get; set; }
        float DpiY { get; set; }
    }
}
