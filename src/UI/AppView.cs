/*
 * Builds a WPF view in code: three text lines stacked above a two-column client list, with every
 * binding reading from the view model set as DataContext. Bindings use property path strings, so
 * renaming a view model or client property breaks the display at run time instead of failing the
 * build.
 */
using PartnerIntegration.UI.Interfaces;
using System.Windows.Controls;
using System.Windows.Data;

namespace PartnerIntegration.UI
{
    /// <summary>
    /// The integration view, built in code: the page, the partner entitlement, the first sync
    /// state and the clients with no engagement.
    /// </summary>
    public class AppView : UserControl
    {
        public AppView(IAppViewModel appViewModel)
        {
            // The DataContext is set before the children exist. They inherit it, so each path
            // below resolves against the view model.
            DataContext = appViewModel;
            var panel = new StackPanel();
            panel.Children.Add(NewBoundText("CurrentPage"));
            panel.Children.Add(NewBoundText("CloudIntegrationConfig.PartnerIntegrationConfig.PartnerEntitlement"));
            panel.Children.Add(NewBoundText("FirstSyncState"));
            var columns = new GridView();
            columns.Columns.Add(new GridViewColumn { Header = "Client", DisplayMemberBinding = new Binding("ClientName") });
            // Row bindings resolve against each item of Clients, so items need ClientName and
            // ClientLastUpdatedTimeInService properties, as ISyncDBClient has.
            columns.Columns.Add(new GridViewColumn { Header = "Last update in service", DisplayMemberBinding = new Binding("ClientLastUpdatedTimeInService") });
            var clients = new ListView { View = columns };
            // A new list assigned to Clients reaches this ListView only when the view model raises
            // PropertyChanged.
            clients.SetBinding(ItemsControl.ItemsSourceProperty, "Clients");
            panel.Children.Add(clients);
            Content = panel;
        }

        private static TextBlock NewBoundText(string path)
        {
            var textBlock = new TextBlock();
            textBlock.SetBinding(TextBlock.TextProperty, path);
            return textBlock;
        }
    }
}
