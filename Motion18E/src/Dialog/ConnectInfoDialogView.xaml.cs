/*
 * Code-behind for the connection info dialog; its constructor only builds the content declared in
 * the XAML.
 */
using Motion18E.Extensions;
using Motion18E.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Motion18E.Dialog
{
    /// <summary>
    /// ConnectInfoDialogView.xaml 的交互逻辑
    /// </summary>
    public partial class ConnectInfoDialogView : UserControl
    {
        public ConnectInfoDialogView()
        {
            InitializeComponent();
        }
    }
}
