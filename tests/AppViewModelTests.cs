/*
 * Checks that the app view model, registered in the static factory with the test bridge's cloud
 * config and bridge, shows the sync DB rows the bridge reads. After setup and a page change, it is
 * expected to report the page, the first-sync state and the one client with no engagement, and to
 * raise exactly two property-change notifications.
 */
using PartnerIntegration.DependenciesInjector;
using PartnerIntegration.PartnerInterfaces.Enums;
using PartnerIntegration.PartnerInterfaces.Interfaces;
using PartnerIntegration.PartnerInterfaces.Interfaces.UX.Enums;
using PartnerIntegration.UI;
using PartnerIntegration.UI.Interfaces;
using System.Linq;
using Xunit;

namespace PartnerIntegration.Tests
{
    public class AppViewModelTests
    {
        [Fact]
        public void ChangePageView_ShowsWhatTheBridgeReports()
        {
            using (var test = new TestBridge())
            {
                test.Initialize();
                // This sync config row matches the test bridge's current INDIVIDUAL module and
                // /data/a path, so IN_PROGRESS is the state expected back.
                test.Execute(TestBridge.InsertSyncConfig, "INDIVIDUAL", "/data/a", "IN_PROGRESS");
                // A null engagement id makes this a client with no engagement, which is the kind
                // the view model lists.
                test.Execute(TestBridge.InsertClient, "Client A", "INDIVIDUAL", null, "2026-01-02T10:00:00Z");
                PartnerIntegrationFactory.RegisterWithConstructorInjection<IAppViewModel, AppViewModel>(true, test.Bridge.GetCloudIntegrationConfig(), test.Bridge);
                var appViewModel = PartnerIntegrationFactory.Resolve<IAppViewModel>();
                int changes = 0;
                appViewModel.PropertyChanged += (sender, e) => changes++;

                appViewModel.SetupInitialize();
                appViewModel.ChangePageView(ProductPage.CLIENT_LIST);

                Assert.Equal(ProductPage.CLIENT_LIST, appViewModel.CurrentPage);
                Assert.Equal(FirstSyncState.IN_PROGRESS, appViewModel.FirstSyncState);
                Assert.Equal("Client A", appViewModel.Clients.Cast<ISyncDBClient>().Single().ClientName);
                // The two notifications are counted across SetupInitialize and ChangePageView
                // together, so adding or dropping a raised event changes this count.
                Assert.Equal(2, changes);
            }
        }
    }
}
