/*
 * Declares static OxyPlot view-command slots grouped by event-argument type: two for mouse-wheel,
 * two for mouse-move and two for mouse-down arguments. The class holds no instance state.
 */
using OxyPlot;
using OxyPlot.Axes;
using ScopeChartControl;

namespace ScopeChartControl.Extensions
{
    public static class MultipleAxesPlotCommands
    {
        static IViewCommand<OxyMouseWheelEventArgs> _filterMouseWheel;
        static IViewCommand<OxyMouseWheelEventArgs> _filterMouseWheelByShift;

        static IViewCommand<OxyMouseEventArgs> _filterMouseMove;

        static IViewCommand<OxyMouseEventArgs> _filterMouseMoveByControl;

        static IViewCommand<OxyMouseDownEventArgs> _filterMouseDown;

        static IViewCommand<OxyMouseDownEventArgs> _dragZoom;
    }
}
