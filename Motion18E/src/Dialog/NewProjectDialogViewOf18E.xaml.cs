/*
 * Code-behind for the 18E new-project dialog; its constructor only builds the content declared in
 * the XAML. It also keeps a typed view model field.
 */
using MaterialDesignThemes.Wpf;
using Microsoft.EntityFrameworkCore;
using Motion18E.Model._18E;
using Motion18E.Model._18P;
using Newtonsoft.Json.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Motion18E.Dialog
{
    /// <summary>
    /// NewProjectDialogViewOf18E.xaml 的交互逻辑
    /// </summary>
    public partial class NewProjectDialogViewOf18E : UserControl
    {
        public NewProjectDialogViewOf18E()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Typed reference to the 18E new-project view model; it starts as null.
        /// </summary>
        private NewProjectDialogViewModelOf18E viewModel = null;

    }
}
