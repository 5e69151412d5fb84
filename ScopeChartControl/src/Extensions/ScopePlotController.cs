/*
 * A PlotController whose left-button drag can switch between rectangle zoom and panning. A new
 * controller starts in zoom mode, and calling BindLeftDrag again rebinds the left button.
 */
using OxyPlot;
using OxyPlot.Wpf;
using ScopeChartControl.Model;

namespace ScopeChartControl.Extensions
{
    public class ScopePlotController : PlotController
    {
        private bool _bindShiftAllAxis;

        public ScopePlotController()
        {
            BindLeftDrag(true);
        }

        /// <summary>
        /// 左键拖动: zoom为true时框选缩放, 否则平移
        /// </summary>
        public void BindLeftDrag(bool zoom)
        {
            this.BindMouseDown(OxyMouseButton.Left, zoom ? PlotCommands.ZoomRectangle : PlotCommands.PanAt);
        }
    }
}
