/*
 * Code-behind for the connection mode dialog; its constructor only builds the content declared in
 * the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Motion18E.Dialog
{
    /// <summary>
    /// ConnectModeSelectDialogView.xaml 的交互逻辑
    /// </summary>
    public partial class ConnectModeSelectDialogView : UserControl
    {
        public ConnectModeSelectDialogView()
        {
            InitializeComponent();
        }
    }
}
