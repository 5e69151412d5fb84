using OxyPlot;
using OxyPlot.Wpf;
using ScopeChartControl.Model;

namespace ScopeChartControl.Extensions
{
    public class ScopePlotController : PlotController
    {
        private bool _bindShiftAllAxis;
    }
}
