/*
 * Shows one of two images on a WPF Image according to an integer State: nonzero shows
 * TrueImageSource and zero shows FalseImageSource. State and both image properties register the
 * same changeImageCallback, so changing any of them recomputes Source, and the three may be set in
 * any order. A property left at its default never fires the callback.
 */
using LogView.Logger;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BaseScopeChart
{
    /// <summary>
    /// 按钮背景图片class
    /// </summary>
    public partial class BackgroundImage : Image
    {
        private static readonly ICommonLogger _logger = null;

        /// <summary>状态依赖属性</summary>
        public static readonly DependencyProperty StateProperty =
                     DependencyProperty.Register("State",
                                                typeof(int),
                                                typeof(BackgroundImage),
                                                new PropertyMetadata(0, changeImageCallback));

        /// <summary>状态On时背景图片依赖属性</summary>
        public static readonly DependencyProperty TrueImageSourceProperty =
                     DependencyProperty.Register("TrueImageSource",
                                                typeof(ImageSource),
                                                typeof(BackgroundImage),
                                                new PropertyMetadata(changeImageCallback));

        /// <summary>状态Off时背景图片依赖属性</summary>
        public static readonly DependencyProperty FalseImageSourceProperty =
                     DependencyProperty.Register("FalseImageSource",
                                                typeof(ImageSource),
                                                typeof(BackgroundImage),
                                                new PropertyMetadata(changeImageCallback));

        /// <summary>状态：非0为On</summary>
        public int State
        {
            // Reads through the dependency property, so a value from a binding or style is what
            // comes back, not a backing field.
            get => (int)GetValue(StateProperty);
            // Setting a value equal to the current one raises no change callback and leaves Source
            // as it is.
            set => SetValue(StateProperty, value);
        }

        /// <summary>状态On时背景图片</summary>
        public ImageSource TrueImageSource
        {
            get => (ImageSource)GetValue(TrueImageSourceProperty);
            set => SetValue(TrueImageSourceProperty, value);
        }

        /// <summary>状态Off时背景图片</summary>
        public ImageSource FalseImageSource
        {
            get => (ImageSource)GetValue(FalseImageSourceProperty);
            set => SetValue(FalseImageSourceProperty, value);
        }

        /// <summary>状态或图片改变时按状态显示对应图片</summary>
        private static void changeImageCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var image = (BackgroundImage)d;
            // For example, State 2 or -1 picks TrueImageSource, and only 0 picks FalseImageSource.
            // A null image for the chosen state clears Source.
            image.Source = image.State != 0 ? image.TrueImageSource : image.FalseImageSource;
        }
    }
}
