/*
 * Sets up OxyPlot mouse bindings for the scope chart from MultipleAxesPlotCommands. The left-drag
 * mode lives only in the bindings, not in a field.
 */
using BaseScopeChart.Model;
using OxyPlot;

namespace BaseScopeChart.Extensions
{
    public class ScopePlotController : PlotController
    {
        private bool _isTrackerChanging;

        /// <summary>
        /// 滚轮缩放所有轴(Ctrl精细), 悬停跟踪曲线点(进入时按Shift只取数据点), 左键拖拽默认框选缩放
        /// </summary>
        public ScopePlotController()
        {
            // Clears OxyPlot's default gestures so only the bindings below are active.
            this.UnbindAll();
            this.BindMouseWheel(MultipleAxesPlotCommands.ZoomWheel);
            this.BindMouseWheel(OxyModifierKeys.Control, MultipleAxesPlotCommands.ZoomWheelFine);
            this.BindMouseEnter(MultipleAxesPlotCommands.SnapTrack);
            this.Bind(new OxyMouseEnterGesture(OxyModifierKeys.Shift), MultipleAxesPlotCommands.PointsOnlyTrack);
            IsZoomRectangle = true;
        }

        /// <summary>
        /// 左键拖拽是否框选缩放, 否则平移
        /// </summary>
        public bool IsZoomRectangle
        {
            // True only when a plain left mouse-down is bound to ZoomRectangle.
            get => GetCommand(new OxyMouseDownGesture(OxyMouseButton.Left)) == MultipleAxesPlotCommands.ZoomRectangle;
            // Rebinding replaces the earlier left mouse-down command.
            set => this.BindMouseDown(OxyMouseButton.Left, value ? MultipleAxesPlotCommands.ZoomRectangle : MultipleAxesPlotCommands.Pan);
        }
    }
}
