using BaseScopeChart.Events;
using BaseScopeChart.Helper;
using BaseScopeChart.Model;
using Location.Model;
using OxyPlot;

namespace BaseScopeChart.Extensions
{
    public class ScopePlotController : PlotController
    {
        private bool _isTrackerChanging;
    }
}
