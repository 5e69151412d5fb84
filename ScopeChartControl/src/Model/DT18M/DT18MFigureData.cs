/*
 * Figure data for DT18M holding time unit, figure config and scope trigger references, with an
 * instance logger named after its own type.
 */
using LogView.Logger;
using System.Reflection;

namespace ScopeChartControl.Model.DT18M
{
    public class DT18MFigureData : DT18MFigureDataBase
    {
        private TimeUnit timeUnit;
        private DT18MFigureConfig figureConfig;
        private DT18MScopeTrigger scopeTrigger;

        private readonly ICommonLogger _logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.FullName);
    }
}
