using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using ScopeChartControl.Extensions;
using System;
using LogView.Logger;
using System.Reflection;

namespace ScopeChartControl.Model.DT18E
{
    public class MovableLineAnnotation : LineAnnotation
    {
        PlotViewModel chartVM;
        DisplayMode displayMode;
        AnnotationMode annotationMode;
        bool isDrag;
        Action<Exception, string> logActionDelegate;
        private static readonly ICommonLogger _logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.FullName);
    }
}
