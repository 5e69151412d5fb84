using BaseScopeChart.Model;
using OxyPlot;

namespace BaseScopeChart.Extensions
{
    public class ScopePlotController : PlotController
    {
        private bool _isTrackerChanging;
    }
}
