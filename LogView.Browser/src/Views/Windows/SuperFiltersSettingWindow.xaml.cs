using LogView.Browser.Controls;
using LogView.Browser.ViewModels.Windows;

namespace LogView.Browser.Views.Windows
{
    /// <summary>
    /// SuperFiltersSettingWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SuperFiltersSettingWindow : DialogBox
    {
        /// <summary>
        /// Filter rows are listed in the filtersDataGrid declared in the XAML.
        /// </summary>
        public SuperFiltersSettingWindow()
        {
            InitializeComponent();
        }
    }
}
