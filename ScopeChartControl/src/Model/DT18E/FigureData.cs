/*
 * Groups a DT18E figure's start-time text, series, time unit and config as private fields; the
 * logger is static, so all instances share one.
 */
using LogView.Logger;
using System.Collections.Generic;
using System.Reflection;

namespace ScopeChartControl.Model.DT18E
{
    public class FigureData
    {
        private string initDateTimeString;
        private List<FigureSeries> series;
        private TimeUnit timeUnit;
        private FigureConfig figureConfig;

        private static readonly ICommonLogger _logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.FullName);
    }
}
