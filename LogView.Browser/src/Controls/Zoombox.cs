using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace LogView.Browser.Controls
{
    /// <summary>
    /// Holds a window's content and scales it: the mouse wheel with Ctrl held zooms in and out, and
    /// a mouse press resets the zoom unless MouseDownResetZoom is false.
    /// </summary>
    public class Zoombox : ContentControl
    {
        private const double ZOOM_STEP = 1.1;

        private readonly ScaleTransform _scale = new ScaleTransform();

        public Zoombox()
        {
            LayoutTransform = _scale;
        }

        public bool MouseDownResetZoom { get; set; } = true;

        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);
            if ((Keyboard.Modifiers & ModifierKeys.Control) == 0)
                return;

            var factor = (e.Delta > 0) ? ZOOM_STEP : 1 / ZOOM_STEP;
            _scale.ScaleX *= factor;
            _scale.ScaleY *= factor;
            e.Handled = true;
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            if (MouseDownResetZoom)
                _scale.ScaleX = _scale.ScaleY = 1;
        }
    }
}
