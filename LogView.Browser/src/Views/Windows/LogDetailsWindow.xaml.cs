/*
 * Shows one log entry in a window whose base receives the view model; the entry's Info is added to
 * the text block.
 */
using LogView.Browser.Controls;
using LogView.Browser.ViewModels.Displays;
using System.Windows.Controls;

namespace LogView.Browser.Views.Windows
{
    /// <summary>
    /// LogDetailsWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LogDetailsWindow : ViewerWindow
    {
        public LogDetailsWindow(LogItemViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            this.Closed += this.OnClosed;

            // Info is added as an inline, after InitializeComponent has created _textBlock.
            _textBlock.Inlines.Add(viewModel.Info);
        }
    }
}
