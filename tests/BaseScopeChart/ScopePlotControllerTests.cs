/*
 * Drives ScopePlotController with synthetic mouse events on an in-memory plot and checks the
 * resulting axis ranges and cursor position. NewPlot builds and lays out a model, At turns data
 * values into screen points on that layout, and Drag sends a press, one move and a release between
 * two such points. This lets every assertion be stated in data units.
 */
using BaseScopeChart.Extensions;
using BaseScopeChart.Model;
using OxyPlot;
using OxyPlot.Axes;
using Xunit;

namespace Tests.BaseScopeChart
{
    public class ScopePlotControllerTests
    {
        /// <summary>
        /// A minimal IPlotView: it hands the controller the model and a fixed 400 x 300 client
        /// area, and every drawing, tracker or cursor call does nothing.
        /// </summary>
        private class PlotView(PlotModel model, IController controller) : IPlotView
        {
            public PlotModel ActualModel => model;
            Model IView.ActualModel => model;
            public IController ActualController => controller;
            public OxyRect ClientArea => new(0, 0, 400, 300);
            public void HideTracker() { }
            public void HideZoomRectangle() { }
            public void InvalidatePlot(bool updateData = true) { }
            public void SetClipboardText(string text) { }
            public void SetCursorType(CursorType cursorType) { }
            public void ShowTracker(TrackerHitResult trackerHitResult) { }
            public void ShowZoomRectangle(OxyRect rectangle) { }
        }

        // An X axis and two Y axes, each from 0 to 100, laid out on 400 x 300.
        private static (PlotView View, Axis X, Axis[] Ys) NewPlot(ScopePlotController controller, params OxyPlot.Annotations.Annotation[] annotations)
        {
            var model = new PlotModel();
            var x = new LinearAxis { Position = AxisPosition.Bottom, Minimum = 0, Maximum = 100 };
            Axis[] ys = [new LinearAxis { Key = "a", Minimum = 0, Maximum = 100 }, new LinearAxis { Key = "b", Position = AxisPosition.Right, Minimum = 0, Maximum = 100 }];
            model.Axes.Add(x);
            foreach (var y in ys)
                model.Axes.Add(y);
            foreach (var annotation in annotations)
                model.Annotations.Add(annotation);
            // Exporting renders the model once, which lays out the axes; without it, Transform in
            // At would have no screen scale to use.
            SvgExporter.ExportToString(model, 400, 300, false);
            return (new PlotView(model, controller), x, ys);
        }

        private static void Drag(ScopePlotController controller, PlotView view, ScreenPoint from, ScreenPoint to)
        {
            controller.HandleMouseDown(view, new OxyMouseDownEventArgs { ChangedButton = OxyMouseButton.Left, ClickCount = 1, Position = from });
            controller.HandleMouseMove(view, new OxyMouseEventArgs { Position = to });
            controller.HandleMouseUp(view, new OxyMouseEventArgs { Position = to });
        }

        /// <summary>
        /// Uses the axes' current layout, so points are taken before the drag that changes it.
        /// </summary>
        private static ScreenPoint At(Axis x, Axis y, double xValue, double yValue) => new(x.Transform(xValue), y.Transform(yValue));

        [Fact]
        public void LeftDragZoomsARectangleOrPansOnEveryAxis()
        {
            var controller = new ScopePlotController();
            var (view, x, ys) = NewPlot(controller);
            // A zoom rectangle from (20, 80) to (60, 40) sets X to 20..60 and, as asserted, every
            // Y axis to 40..80, including the one the points were not taken on.
            Drag(controller, view, At(x, ys[0], 20, 80), At(x, ys[0], 60, 40));
            Assert.Equal((20, 60), (Math.Round(x.ActualMinimum), Math.Round(x.ActualMaximum)));
            Assert.All(ys, y => Assert.Equal((40, 80), (Math.Round(y.ActualMinimum), Math.Round(y.ActualMaximum))));

            // With the rectangle off, the same left drag pans; a fresh plot starts again from
            // 0..100.
            controller.IsZoomRectangle = false;
            (view, x, ys) = NewPlot(controller);
            // Content moves by -10 in X and -20 in Y, so the ranges shift the other way: X to
            // 10..110 and both Y axes to 20..120.
            Drag(controller, view, At(x, ys[0], 50, 50), At(x, ys[0], 40, 30));
            Assert.Equal((10, 110), (Math.Round(x.ActualMinimum), Math.Round(x.ActualMaximum)));
            Assert.All(ys, y => Assert.Equal((20, 120), (Math.Round(y.ActualMinimum), Math.Round(y.ActualMaximum))));
        }

        [Fact]
        public void TheCursorLineFollowsTheMouseAndShowsItsX()
        {
            var controller = new ScopePlotController();
            // A cursor line created at X 20, where the drag below starts.
            var cursor = new MovableLineAnnotationBase(AnnotationMode.Single) { X = 20 };
            var (view, x, ys) = NewPlot(controller, cursor);
            // The press lands on the line, so the drag moves it to 70 instead of zooming or
            // panning.
            Drag(controller, view, At(x, ys[0], 20, 50), At(x, ys[0], 70, 50));
            Assert.Equal(70, cursor.X, 6);
            // The label is the line's new X formatted with G6, here 70.
            Assert.Equal(cursor.X.ToString("G6"), cursor.Text);
            // Exact, unrounded bounds show that the X axis did not move at all.
            Assert.Equal((0, 100), (x.ActualMinimum, x.ActualMaximum));
        }
    }
}
