/*
 * Plain holder of settable horizontal and vertical DPI values that implements ISystemGraphicsInfo.
 */
using PartnerIntegration.UI.Interfaces;

namespace PartnerIntegration.UI
{
    public class SystemGraphicsInfo : ISystemGraphicsInfo
    {
        public float DpiX { get; set; }
        public float DpiY { get; set; }
    }
}
