// Stand-in for OxyPlot.Wpf's PlotView, which no registry serves here: a control that holds the
// OxyPlot.Core PlotModel it shows and the controller of its mouse input. It draws nothing and
// handles no input; the renderer is not rebuilt.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]

namespace OxyPlot.Wpf
{
    public class PlotView : Control
    {
        public static readonly DependencyProperty ModelProperty =
            DependencyProperty.Register(nameof(Model), typeof(PlotModel), typeof(PlotView));

        public PlotModel Model
        {
            get => (PlotModel)GetValue(ModelProperty);
            set => SetValue(ModelProperty, value);
        }

        public static readonly DependencyProperty ControllerProperty =
            DependencyProperty.Register(nameof(Controller), typeof(IPlotController), typeof(PlotView));

        public IPlotController Controller
        {
            get => (IPlotController)GetValue(ControllerProperty);
            set => SetValue(ControllerProperty, value);
        }
    }
}
