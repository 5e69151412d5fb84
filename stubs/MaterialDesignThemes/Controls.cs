// Stand-ins for the MaterialDesignThemes.Wpf controls the suite's views use, which no registry
// serves here: plain content controls without the library's styling.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]

namespace MaterialDesignThemes.Wpf
{
    public class PopupBox : ContentControl
    {
        public static readonly DependencyProperty PopupContentProperty =
            DependencyProperty.Register(nameof(PopupContent), typeof(object), typeof(PopupBox));

        public object PopupContent
        {
            get => GetValue(PopupContentProperty);
            set => SetValue(PopupContentProperty, value);
        }
    }

    public class ColorZone : ContentControl
    {
    }

    public class DialogHost : ContentControl
    {
    }
}
