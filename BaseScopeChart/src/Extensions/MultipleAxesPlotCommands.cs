/*
 * Supplies OxyPlot view commands that make wheel zoom, drag pan and rectangle zoom act on every
 * axis of the plot model at once, while hover tracking reuses OxyPlot's stock commands. The static
 * constructor builds each command once, and the read-only properties hand out those shared
 * instances for binding to a plot controller. Wheel commands go through zoomAt. Mouse-down
 * commands attach a DragManipulator, which OxyPlot drives through Started, then Delta on each
 * move, then Completed on release. Both paths convert screen points to per-axis data values with
 * valueAt.
 */
using OxyPlot;
using OxyPlot.Axes;

namespace BaseScopeChart.Extensions
{
    public static class MultipleAxesPlotCommands
    {
        /// <summary>
        /// Each command instance is created once in the static constructor and shared by every plot
        /// that binds it.
        /// </summary>
        private static IViewCommand<OxyMouseWheelEventArgs> _zoomWheelCommand;
        
        private static IViewCommand<OxyMouseWheelEventArgs> _zoomWheelFineCommand;
        
        private static IViewCommand<OxyMouseEventArgs> _snapTrackCommand;
        
        private static IViewCommand<OxyMouseEventArgs> _pointsOnlyTrackCommand;
        
        private static IViewCommand<OxyMouseDownEventArgs> _panCommand;
        
        private static IViewCommand<OxyMouseDownEventArgs> _zoomRectangleCommand;

        /// <summary>
        /// 缩放、平移作用于所有轴; 跟踪用各曲线自己的轴
        /// </summary>
        static MultipleAxesPlotCommands()
        {
            _zoomWheelCommand = new DelegatePlotCommand<OxyMouseWheelEventArgs>((view, controller, args) => zoomAt(view, args, 1));
            // Fine wheel zoom uses a tenth of the step, so a wheel delta of 120 gives a factor of
            // 1.012 instead of 1.12.
            _zoomWheelFineCommand = new DelegatePlotCommand<OxyMouseWheelEventArgs>((view, controller, args) => zoomAt(view, args, 0.1));
            // Tracking is left to OxyPlot's own hover commands, which follow each series' own axes
            // rather than all axes.
            _snapTrackCommand = PlotCommands.HoverSnapTrack;
            _pointsOnlyTrackCommand = PlotCommands.HoverPointsOnlyTrack;
            // Pan and rectangle zoom share one manipulator type, and the boolean flag chooses the
            // behaviour.
            _panCommand = new DelegatePlotCommand<OxyMouseDownEventArgs>((view, controller, args) => controller.AddMouseManipulator(view, new DragManipulator(view, false), args));
            _zoomRectangleCommand = new DelegatePlotCommand<OxyMouseDownEventArgs>((view, controller, args) => controller.AddMouseManipulator(view, new DragManipulator(view, true), args));
        }

        public static IViewCommand<OxyMouseWheelEventArgs> ZoomWheel => _zoomWheelCommand;
        public static IViewCommand<OxyMouseWheelEventArgs> ZoomWheelFine => _zoomWheelFineCommand;
        public static IViewCommand<OxyMouseEventArgs> SnapTrack => _snapTrackCommand;
        public static IViewCommand<OxyMouseEventArgs> PointsOnlyTrack => _pointsOnlyTrackCommand;
        public static IViewCommand<OxyMouseDownEventArgs> Pan => _panCommand;
        public static IViewCommand<OxyMouseDownEventArgs> ZoomRectangle => _zoomRectangleCommand;

        /// <summary>
        /// 屏幕点在轴方向上对应的值
        /// </summary>
        private static double valueAt(Axis axis, ScreenPoint point) => axis.InverseTransform(axis.IsHorizontal() ? point.X : point.Y);

        private static void zoomAt(IPlotView view, OxyMouseWheelEventArgs args, double factor)
        {
            // Each axis zooms around the data value under the cursor along its own direction, so
            // the pointed spot stays fixed on both horizontal and vertical axes. The factor is 1 +
            // Delta·0.001·factor, floored at 0.1. With the coarse step, a delta of 120 gives 1.12
            // (zoom in) and -120 gives 0.88. A delta of -1000 would give 0 and is clamped to 0.1.
            foreach (var axis in view.ActualModel.Axes)
                axis.ZoomAt(Math.Max(1 + args.Delta * 0.001 * factor, 0.1), valueAt(axis, args.Position));
            view.InvalidatePlot(false);
            args.Handled = true;
        }

        /// <summary>
        /// 左键拖拽: 框选缩放或平移所有轴
        /// </summary>
        private class DragManipulator : MouseManipulator
        {
            private readonly bool zoomRectangle;
            /// <summary>
            /// Last pointer position seen, so that each pan step moves only by the distance since
            /// the previous move.
            /// </summary>
            private ScreenPoint previousPosition;

            public DragManipulator(IPlotView plotView, bool zoomRectangle)
                : base(plotView) => this.zoomRectangle = zoomRectangle;

            public override void Started(OxyMouseEventArgs e)
            {
                // base.Started records StartPosition, which later serves as the fixed corner of
                // the zoom rectangle.
                base.Started(e);
                previousPosition = e.Position;
                PlotView.SetCursorType(zoomRectangle ? CursorType.ZoomRectangle : CursorType.Pan);
                e.Handled = true;
            }

            public override void Delta(OxyMouseEventArgs e)
            {
                if (zoomRectangle)
                {
                    // While dragging, only the preview rectangle is drawn; the axes change on
                    // release.
                    PlotView.ShowZoomRectangle(new OxyRect(StartPosition, e.Position));
                }
                else
                {
                    // previousPosition advances after every move, so each call pans only the
                    // latest step. Using StartPosition here would re-add the whole drag distance
                    // on every move.
                    foreach (var axis in PlotView.ActualModel.Axes)
                        axis.Pan(previousPosition, e.Position);
                    PlotView.InvalidatePlot(false);
                }
                previousPosition = e.Position;
                e.Handled = true;
            }

            public override void Completed(OxyMouseEventArgs e)
            {
                base.Completed(e);
                if (zoomRectangle)
                {
                    PlotView.HideZoomRectangle();
                    // A drag with zero width or zero height would give an empty range on one axis.
                    // In that case the rectangle is only hidden and the axes are left alone.
                    if (e.Position.X != StartPosition.X && e.Position.Y != StartPosition.Y)
                    {
                        // Each axis takes the range between the two corner values along its own
                        // direction.
                        foreach (var axis in PlotView.ActualModel.Axes)
                            axis.Zoom(valueAt(axis, StartPosition), valueAt(axis, e.Position));
                        PlotView.InvalidatePlot(false);
                    }
                }
                e.Handled = true;
            }
        }
    }
}
