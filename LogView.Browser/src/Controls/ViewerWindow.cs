using LogView.Browser.ViewModels;
using System.Windows;

namespace LogView.Browser.Controls
{
    /// <summary>
    /// A window whose content sits in a Zoombox. A view model given to the constructor becomes the
    /// DataContext.
    /// </summary>
    public class ViewerWindow : Window
    {
        public ViewerWindow()
        {
        }

        public ViewerWindow(ViewModelBase viewModel) : this()
        {
            DataContext = viewModel;
        }

        public Zoombox Zoombox { get; } = new Zoombox();

        /// <summary>
        /// Content set on the window (from XAML) moves into the Zoombox, which becomes the content.
        /// </summary>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            if (newContent == Zoombox)
                return;

            Content = Zoombox;
            Zoombox.Content = newContent;
        }

        /// <summary>
        /// Handler for Closed: lets go of the view model.
        /// </summary>
        protected void OnClosed(object? sender, EventArgs e)
        {
            DataContext = null;
        }
    }
}
