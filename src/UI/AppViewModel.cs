/*
 * Feeds the integration view from the bridge. The constructor keeps the cloud config and the
 * bridge, and setup or any page change reloads the first sync state and the list of clients with
 * no engagement. The property setters raise no events themselves; UpdatePageView raises one
 * notification for every property at its end, so new values reach the view only then.
 */
using NLog;
using PartnerIntegration.PartnerInterfaces.Enums;
using PartnerIntegration.PartnerInterfaces.Interfaces;
using PartnerIntegration.PartnerInterfaces.Interfaces.UX.Enums;
using PartnerIntegration.UI.Interfaces;
using System;
using System.Collections;
using System.ComponentModel;

namespace PartnerIntegration.UI
{
    public class AppViewModel : IAppViewModel
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly IPartnerIntegrationBridge _partnerIntegrationBridge;

        public AppViewModel(ICloudIntegrationConfig cloudIntegrationConfig, IPartnerIntegrationBridge partnerIntegrationBridge)
        {
            CloudIntegrationConfig = cloudIntegrationConfig;
            _partnerIntegrationBridge = partnerIntegrationBridge;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IntPtr OwnerHandle { get; set; }
        public ICloudIntegrationConfig CloudIntegrationConfig { get; }
        public ProductPage CurrentPage { get; private set; }
        public FirstSyncState FirstSyncState { get; private set; }
        /// <summary>
        /// Replaced as a whole on each reload with the list object the bridge returns.
        /// </summary>
        public IList Clients { get; private set; }

        /// <summary>
        /// Until this runs, Clients is null and FirstSyncState holds its default, NOT_STARTED.
        /// </summary>
        public void SetupInitialize()
        {
            _logger.Debug("Start");
            UpdatePageView();
        }

        /// <summary>
        /// Reads the first sync state and the clients with no engagement for the bridge's tax
        /// module and data path, then tells the view that every property changed.
        /// </summary>
        public void UpdatePageView()
        {
            // The tax module and data path are read from the bridge's config on every call, so
            // later changes to them are used on the next refresh.
            ISyncAgentConfig syncAgentConfig = _partnerIntegrationBridge.GetSyncAgentConfig();
            FirstSyncState = _partnerIntegrationBridge.GetFirstSyncState();
            Clients = _partnerIntegrationBridge.GetClientsWithNoEngagement(syncAgentConfig.CurrentTaxModule, syncAgentConfig.CurrentDataPath);
            // An empty property name is the WPF signal for all properties. This one event re-reads
            // every binding, including a CurrentPage set just before.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        public void ChangePageView(ProductPage page)
        {
            _logger.Debug($"Page: {page}");
            // The page is set before the reload, so the single notification at its end also
            // carries the new page.
            CurrentPage = page;
            UpdatePageView();
        }
    }
}
