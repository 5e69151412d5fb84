using System.Windows;

namespace LogView.Browser.Controls
{
    /// <summary>
    /// A dialog centred on the main window, shown modal with ShowDialog.
    /// </summary>
    public class DialogBox : Window
    {
        public DialogBox()
        {
            Owner = Application.Current?.MainWindow;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowInTaskbar = false;
            Width = 480;
            Height = 360;
        }

        public DialogBox(string title) : this()
        {
            Title = title;
        }
    }
}
