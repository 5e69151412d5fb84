/*
 * Static class holding only a logger named after ScopeChart, with the Dashboard connection source.
 */
using LogView.Logger;
using LogView.Logger.SinkHelper;

namespace ScopeChartControl
{
    public static class ScopeChartHelper
    {
        private static readonly ICommonLogger _logger = DT.Common.Utils.LoggerUtil.GetLogger(nameof(ScopeChart)).SetConnectionString(Source.Dashboard);
    }
}
