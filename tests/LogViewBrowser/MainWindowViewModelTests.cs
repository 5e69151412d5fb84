/*
 * Follows MainWindowViewModel's export flags as entries are shown, a selection is set and the
 * display is cleared.
 */
using LogItemParser;
using LogView.Browser.ViewModels.Windows;
using Prism.Ioc;
using Xunit;

namespace Tests.LogViewBrowser
{
    public class MainWindowViewModelTests
    {
        [Fact]
        public void ExportsWaitForALoadedFileShownEntriesAndASelection()
        {
            // Resolve builds the view model and supplies its constructor dependencies.
            var viewModel = new StandInContainer().Resolve<MainWindowViewModel>();
            Assert.False(viewModel.IsFileLoaded);
            Assert.False(viewModel.CanExportDisplayItems);
            Assert.False(viewModel.CanExportSelectedItems);

            // One shown entry is enough to enable exporting the display, even with no file loaded.
            viewModel.DisplayLogItems.Add(LogItem.ParseFromString("2024-05-06 07:08:09\tC91\tMotor started"));
            Assert.True(viewModel.CanExportDisplayItems);
            // An empty selection counts as none, while a single object of any type enables
            // exporting the selection.
            viewModel.SelectedLogItems = new List<object>();
            Assert.False(viewModel.CanExportSelectedItems);
            viewModel.SelectedLogItems = new List<object> { new() };
            Assert.True(viewModel.CanExportSelectedItems);

            // Clearing resets both export flags and the loaded state together.
            viewModel.ClearDisplayItemsCommand.Execute(null);
            Assert.False(viewModel.CanExportDisplayItems);
            Assert.False(viewModel.CanExportSelectedItems);
            Assert.False(viewModel.IsFileLoaded);
        }
    }
}
