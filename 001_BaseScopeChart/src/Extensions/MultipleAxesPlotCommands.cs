using OxyPlot;

namespace BaseScopeChart.Extensions
{
    public static class MultipleAxesPlotCommands
    {
        private static IViewCommand<OxyMouseWheelEventArgs> _zoomWheelCommand;
        
        private static IViewCommand<OxyMouseWheelEventArgs> _zoomWheelFineCommand;
        
        private static IViewCommand<OxyMouseEventArgs> _snapTrackCommand;
        
        private static IViewCommand<OxyMouseEventArgs> _pointsOnlyTrackCommand;
        
        private static IViewCommand<OxyMouseDownEventArgs> _panCommand;
        
        private static IViewCommand<OxyMouseDownEventArgs> _zoomRectangleCommand;
    }
}
