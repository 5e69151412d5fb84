/*
 * Declares a non-partial class whose only member is a private static logger built from the
 * library's default logger.
 */
using LogView.Logger;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.Wpf;
using System.Windows;
using BaseScopeChart.Model;


namespace BaseScopeChart
{
    /// <summary>
    /// 示波器数据转换工具
    /// </summary>
    public class ScopeChartHelper
    {
        private static readonly ICommonLogger _logger = new BaseScopeChart.Logging.DefaultLogger();
    }
}
