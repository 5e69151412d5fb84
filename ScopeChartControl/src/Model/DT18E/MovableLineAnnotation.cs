/*
 * A vertical OxyPlot line annotation that the user drags with the left mouse button. Each move
 * sets the line's X in data coordinates and asks the owning PlotViewModel to refresh its cursor
 * texts. Dragging runs mouse-down, then any number of mouse-moves, then mouse-up, and the isDrag
 * flag carries state between those calls.
 */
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

        /// <summary>
        /// 鼠标可拖动的竖直游标
        /// </summary>
        public MovableLineAnnotation(PlotViewModel chartVM, AnnotationMode annotationMode)
        {
            this.chartVM = chartVM;
            this.annotationMode = annotationMode;
            Type = LineAnnotationType.Vertical;
        }

        public void MoveTo(double x)
        {
            // The cursor texts are refreshed after X changes, so they read the new position; code
            // can call this directly as well as through dragging.
            X = x;
            chartVM.UpdateCursorTexts();
        }

        protected override void OnMouseDown(OxyMouseDownEventArgs e)
        {
            // Only a left-button press starts a drag, and handling the event lets this annotation
            // receive the move and up events that follow.
            isDrag = e.ChangedButton == OxyMouseButton.Left;
            e.Handled = isDrag;
        }

        protected override void OnMouseMove(OxyMouseEventArgs e)
        {
            if (isDrag)
            {
                // InverseTransform maps the screen position to axis coordinates; only X is used
                // because the line is vertical.
                MoveTo(InverseTransform(e.Position).X);
                e.Handled = true;
            }
        }

        protected override void OnMouseUp(OxyMouseEventArgs e)
        {
            // The up event counts as handled only if it ends a drag this annotation started.
            e.Handled = isDrag;
            isDrag = false;
        }
    }
}
