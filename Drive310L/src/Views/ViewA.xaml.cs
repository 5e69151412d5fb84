/*
 * Declares the ViewA user control, whose path format fills {0} with a resource name to build a
 * pack URI for a PNG in the assembly's Resources folder.
 */
using Drive310L.ViewModels;
using MaterialDesignThemes.Wpf;
using System.Reflection.Metadata;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
namespace Drive310L.Views
{
    /// <summary>
    /// ViewA.xaml 的交互逻辑
    /// </summary>
    public class ViewA : UserControl
    {
        /// <summary>
        /// 路径格式
        /// </summary>
        private string picturePathFormat = @"pack://application:,,,/Drive310L;component/Resources/{0}.png";

        /// <summary>
        /// The constructor body is empty, so the control's only state is the path format set by its
        /// field initializer.
        /// </summary>
        public ViewA()
        {
        }
    }
}
