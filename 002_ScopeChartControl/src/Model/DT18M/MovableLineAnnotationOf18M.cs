using LogView.Logger;
using ScopeChartControl.Model.DT18E;
using System.Reflection;

namespace ScopeChartControl.Model.DT18M
{
    public class MovableLineAnnotationOf18M : MovableLineAnnotation
    {
        private DT18MPlotViewModel dT18MPlotViewModel;

        private readonly ICommonLogger _logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.FullName);
    }
}
