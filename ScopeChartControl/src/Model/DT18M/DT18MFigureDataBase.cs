/*
 * Base for DT18M figure data, keeping an initialization date-time string, a list of FigureSeries
 * and a logger for its type.
 */
using LogView.Logger;
using System.Collections.Generic;
using System.Reflection;

namespace ScopeChartControl.Model.DT18M
{
    public class DT18MFigureDataBase
    {
        private string initDateTimeString;
        private List<FigureSeries> series;

        private readonly ICommonLogger _logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.FullName);
    }
}
