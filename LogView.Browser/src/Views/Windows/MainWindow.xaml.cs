/*
 * Main log window; it passes the grid's selection to its view model.
 */
using LogView.Browser.Controls;
using LogView.Browser.ViewModels.Windows;
using System.Windows.Controls;

namespace LogView.Browser.Views.Windows
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : ViewerWindow
    {
        public MainWindow()
        {
            InitializeComponent();
            // Clicking inside the zoom box does not reset the zoom.
            this.Zoombox.MouseDownResetZoom = false;
        }

        /// <summary>
        /// Assumes DataContext is a MainWindowViewModel, and passes the grid's own SelectedItems
        /// list.
        /// </summary>
        private void OnLogItemsSelectionChanged(object sender, SelectionChangedEventArgs e)
            => ((MainWindowViewModel)DataContext).SelectedLogItems = logItemsDataGrid.SelectedItems;
    }
}
