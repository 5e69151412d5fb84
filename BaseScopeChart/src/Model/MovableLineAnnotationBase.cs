/*
 * Implements a vertical cursor line that the user drags with the left mouse button and that labels
 * itself with its X value. Mouse down starts an edit, each move places the line at the pointer's
 * data X, and mouse up ends the edit. On mouse up the position is saved in a static field shared
 * by all instances, so the next line created appears there.
 */
using LogView.Logger;
using OxyPlot;
using OxyPlot.Annotations;
using System.Windows;

namespace BaseScopeChart.Model
{
    public class MovableLineAnnotationBase : LineAnnotation
    {
        private bool _selected;
        private AnnotationMode _mode;
        private bool _editing;
        /// <summary>
        /// Shared by every instance; until a drag completes, it holds the double default.
        /// </summary>
        private static double _lastEditPosition;
        private readonly ICommonLogger _logger;

        /// <summary>
        /// 竖直游标线, 放在上一条游标线最后拖到的位置
        /// </summary>
        public MovableLineAnnotationBase(AnnotationMode mode)
        {
            _mode = mode;
            Type = LineAnnotationType.Vertical;
            moveTo(_lastEditPosition);
        }

        /// <summary>
        /// 左键按下游标线开始拖动
        /// </summary>
        protected override void OnMouseDown(OxyMouseDownEventArgs e)
        {
            // Other buttons are ignored and left unhandled, so the plot can still act on them.
            if (e.ChangedButton != OxyMouseButton.Left)
                return;
            _editing = true;
            e.Handled = true;
        }

        protected override void OnMouseMove(OxyMouseEventArgs e)
        {
            if (!_editing)
                return;
            // Only X matters for a vertical line. The pointer is converted to data coordinates
            // through this annotation's axes.
            moveTo(InverseTransform(e.Position).X);
            PlotModel.InvalidatePlot(false);
            e.Handled = true;
        }

        protected override void OnMouseUp(OxyMouseEventArgs e)
        {
            if (!_editing)
                return;
            _editing = false;
            _lastEditPosition = X;
            e.Handled = true;
        }

        /// <summary>
        /// 移到x处, 并显示x值
        /// </summary>
        private void moveTo(double x)
        {
            X = x;
            // G6 keeps six significant digits: 0.00123456789 shows as 0.00123457, and 1234567
            // shows as 1.23457E+06.
            Text = x.ToString("G6");
        }
    }
}
