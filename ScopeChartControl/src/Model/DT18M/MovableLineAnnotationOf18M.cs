/*
 * Movable cursor line for DT18M charts. It hands the DT18MPlotViewModel to the base class for
 * dragging and cursor text updates, and also keeps it under its own, more specific type.
 */
using LogView.Logger;
using ScopeChartControl.Model.DT18E;
using System.Reflection;

namespace ScopeChartControl.Model.DT18M
{
    public class MovableLineAnnotationOf18M : MovableLineAnnotation
    {
        private DT18MPlotViewModel dT18MPlotViewModel;

        private readonly ICommonLogger _logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.FullName);

        public MovableLineAnnotationOf18M(DT18MPlotViewModel dT18MPlotViewModel, AnnotationMode annotationMode)
            : base(dT18MPlotViewModel, annotationMode)
        {
            this.dT18MPlotViewModel = dT18MPlotViewModel;
        }
    }
}
