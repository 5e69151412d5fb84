/*
 * An Image whose Source follows the nullable bool State: true shows TrueImageSource and false
 * shows FalseImageSource. The two image sources are stored in dependency properties as URI text
 * and turned back into an ImageSource by ImageSourceConverter on each read. Each change callback
 * reapplies Source only when the change concerns the image State currently selects, so the three
 * properties can be set in any order.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ScopeChartControl
{
    internal partial class BackgroundImage : Image
    {
        #region DependencyProperty

        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(bool?), typeof(BackgroundImage), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None,
                new PropertyChangedCallback((d, e) =>
                {
                    var image = (BackgroundImage)d;
                    var state = (bool?)e.NewValue;
                    // A null State matches neither branch, so Source keeps its last image.
                    if (state == true)
                    {
                        image.Source = image.TrueImageSource;
                    }
                    else if (state == false)
                    {
                        image.Source = image.FalseImageSource;
                    }
                })));

        public static readonly DependencyProperty TrueImageSourceProperty =
            DependencyProperty.Register("TrueImageSource", typeof(string), typeof(BackgroundImage), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None,
                new PropertyChangedCallback((d, e) =>
                {
                    var image = (BackgroundImage)d;
                    var state = image.State;
                    // Only the source that State currently selects is applied now. Setting the
                    // true image while State is false or null just stores it for later.
                    if (state == true)
                    {
                        image.Source = image.TrueImageSource;
                    }
                })));

        public static readonly DependencyProperty FalseImageSourceProperty =
            DependencyProperty.Register("FalseImageSource", typeof(string), typeof(BackgroundImage), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None,
                new PropertyChangedCallback((d, e) =>
                {
                    var image = (BackgroundImage)d;
                    var state = image.State;
                    if (state == false)
                    {
                        image.Source = image.FalseImageSource;
                    }
                })));
        #endregion

        public bool? State
        {
            get { return (bool?)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        /// <summary>
        /// 依赖属性中保存图片的URI文本
        /// </summary>
        public ImageSource TrueImageSource
        {
            get { return ToImageSource(TrueImageSourceProperty); }
            // Stored as ToString text, which the getter parses back. Only a source whose text
            // ImageSourceConverter can read, such as a URI, survives the round trip.
            set { SetValue(TrueImageSourceProperty, value?.ToString()); }
        }

        public ImageSource FalseImageSource
        {
            get { return ToImageSource(FalseImageSourceProperty); }
            set { SetValue(FalseImageSourceProperty, value?.ToString()); }
        }

        private ImageSource ToImageSource(DependencyProperty property)
        {
            var uri = (string)GetValue(property);
            // The text is parsed again on every read. Null text returns null without calling the
            // converter.
            return uri == null ? null : (ImageSource)new ImageSourceConverter().ConvertFromString(uri);
        }
    }
}
