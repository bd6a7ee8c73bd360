/*
 * Hosting contract for the integration view: show it with a config and a bridge, switch its
 * landing page, detach its WPF controls, and set the native owner window handle.
 */
using PartnerIntegration.PartnerInterfaces.Interfaces.UX.Enums;
using System;

namespace PartnerIntegration.PartnerInterfaces.Interfaces.UX
{
    public interface IPartnershipHostContainer
    {
        void ShowPartnerIntegrationView(ICloudIntegrationConfig cloudIntegrationConfig, IPartnerIntegrationBridge partnerIntegrationBridge);
        void ChangeLandingPageView(ProductPage page);
        void DetachWPFControls();
        void SetOwnerWindowHandle(IntPtr handle);
    }
}
