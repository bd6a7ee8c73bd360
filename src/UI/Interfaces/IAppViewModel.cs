/*
 * Contract the view binds to: read-only state properties plus the calls that refresh them. It
 * extends INotifyPropertyChanged, so an implementation must raise PropertyChanged for bindings to
 * update. Through this interface CurrentPage has no setter and changes only via ChangePageView.
 */
using PartnerIntegration.PartnerInterfaces.Enums;
using PartnerIntegration.PartnerInterfaces.Interfaces;
using PartnerIntegration.PartnerInterfaces.Interfaces.UX.Enums;
using System;
using System.Collections;
using System.ComponentModel;

namespace PartnerIntegration.UI.Interfaces
{
    public interface IAppViewModel : INotifyPropertyChanged
    {
        IntPtr OwnerHandle { get; set; }
        ICloudIntegrationConfig CloudIntegrationConfig { get; }
        ProductPage CurrentPage { get; }
        FirstSyncState FirstSyncState { get; }
        IList Clients { get; }
        void SetupInitialize();
        void UpdatePageView();
        void ChangePageView(ProductPage page);
    }
}
