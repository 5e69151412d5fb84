// Stand-ins for the MaterialDesignThemes.Wpf controls the suite's views use, which no registry
// serves here: plain content controls without the library's styling; a PopupBox shows its
// PopupContent in a popup while IsPopupOpen, which a click on it turns on and off.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]

namespace MaterialDesignThemes.Wpf
{
    public class PopupBox : ContentControl
    {
        public static readonly DependencyProperty PopupContentProperty =
            DependencyProperty.Register(nameof(PopupContent), typeof(object), typeof(PopupBox));

        public static readonly DependencyProperty IsPopupOpenProperty =
            DependencyProperty.Register(nameof(IsPopupOpen), typeof(bool), typeof(PopupBox),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        private readonly Popup _popup;

        public PopupBox()
        {
            _popup = new Popup { PlacementTarget = this, StaysOpen = false };
            _popup.SetBinding(Popup.IsOpenProperty, new Binding(nameof(IsPopupOpen)) { Source = this, Mode = BindingMode.TwoWay });
            _popup.SetBinding(Popup.ChildProperty, new Binding(nameof(PopupContent)) { Source = this });
            _popup.SetBinding(DataContextProperty, new Binding(nameof(DataContext)) { Source = this });
        }

        public object PopupContent
        {
            get => GetValue(PopupContentProperty);
            set => SetValue(PopupContentProperty, value);
        }

        public bool IsPopupOpen
        {
            get => (bool)GetValue(IsPopupOpenProperty);
            set => SetValue(IsPopupOpenProperty, value);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            IsPopupOpen = !IsPopupOpen;
        }
    }

    /// <summary>
    /// Unlike the library's ColorZone, this one declares no Mode or other properties and only shows
    /// its content.
    /// </summary>
    public class ColorZone : ContentControl
    {
    }

    /// <summary>
    /// Unlike the library's DialogHost, this one has no IsOpen, DialogContent or Identifier, so it
    /// never shows a dialog.
    /// </summary>
    public class DialogHost : ContentControl
    {
    }
}
