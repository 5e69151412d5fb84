/*
 * Modal dialog carrying the localized log setting title; beyond loading its markup it has no
 * logic, and the main window opens it from ShowLogSettingCommand.
 */
using LogView.Browser.Controls;
using LogView.Browser.Infrastructure.Localization;
using LogView.Browser.Properties;
using LogView.Browser.ViewModels.Displays;
using Prism.Events;
using Prism.Ioc;
using System.Windows;

namespace LogView.Browser.Views.Windows
{
    /// <summary>
    /// LogSettingDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LogSettingDialog : DialogBox
    {
        public LogSettingDialog() : base(Properties.Resources.Dialog_LogSetting_Title)
        {
            InitializeComponent();
        }
    }
}
