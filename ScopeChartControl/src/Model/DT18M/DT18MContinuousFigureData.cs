/*
 * A DT18MFigureDataBase subclass for continuous figure data, keeping a DT18MContinuousFigureConfig
 * and a static logger named after its own type.
 */
using LogView.Logger;
using System.Reflection;

namespace ScopeChartControl.Model.DT18M
{
    public class DT18MContinuousFigureData : DT18MFigureDataBase
    {
        private DT18MContinuousFigureConfig config;

        private static readonly ICommonLogger _logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.FullName);
    }
}
