/*
 * Drives the two plot view models through their public settings and checks the OxyPlot model they
 * build: series per selected channel, y axes per channel or per unit, derivative, FFT and smoothed
 * views, export and import, continuous sampling, cursors and axis layout. Figure data is one flat
 * array interleaved by channel, so with n selected channels sample k of channel c sits at index
 * k*n+c. With two channels, [1,10,2,20,3,30,4] gives Speed 1,2,3 and Current 10,20,30, and the
 * leftover 4 is dropped.
 */
using DT.SDK.Model;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using ScopeChartControl.Model;
using ScopeChartControl.Model.DT18E;
using ScopeChartControl.Model.DT18M;
using Xunit;

namespace Tests.ScopeChartControl
{
    public class PlotViewModelTests
    {
        /// <summary>
        /// Initialises a DT18M model and selects every given channel; the color strings end in f0,
        /// f1 and so on, so each channel gets a different color.
        /// </summary>
        private static DT18MPlotViewModel NewDT18M(params (string Name, string Unit)[] channels)
        {
            var model = new DT18MPlotViewModel();
            model.Init("DT18M", "");
            model.SetChannelSelections(channels.Select((channel, i) => new ChannelSelectionReadModel
            {
                IsSelect = true,
                CurveColor = "#ff0000f" + i,
                Name = channel.Name,
                Unit = channel.Unit
            }));
            return model;
        }

        private static LineSeries[] Lines(PlotViewModel model) => model.ChartPlotModel.Series.OfType<LineSeries>().ToArray();

        private static Axis[] YAxes(PlotViewModel model) => model.ChartPlotModel.Axes.Where(axis => axis.IsVertical()).ToArray();

        [Fact]
        public void PointsAreSplitIntoTheSelectedChannelsSeriesOnly()
        {
            var model = new DT18EPlotViewModel { TimeUnit = TimeUnit.Milliseconds };
            model.Init("DT18E", "");
            model.SetChannelSelectionParams([
                new() { IsSelect = true, LongLabel = "Speed", CurveColor = "#ff00ff00" },
                new() { LongLabel = "Torque" },
                new() { IsSelect = true, LongLabel = "Current" }]);
            // Torque is not selected, so the values alternate between Speed and Current only.
            model.InitFigureData([1, 10, 2, 20, 3, 30, 4]);

            var lines = Lines(model);
            Assert.Equal(["Speed", "Current"], lines.Select(line => line.Title));
            // The color string #ff00ff00 parses to OxyColors.Lime; Current has no color set.
            Assert.Equal(OxyColors.Lime, lines[0].Color);
            // X is the sample index times one millisecond in the chosen unit.
            Assert.Equal([new(0, 1), new(1, 2), new(2, 3)], lines[0].Points);
            Assert.Equal([10, 20, 30], lines[1].Points.Select(p => p.Y));

            var dt18M = NewDT18M();
            // Only the selected channel gets a series and a y axis, with its own color and unit,
            // so both values belong to Speed.
            dt18M.SetChannelSelections([new() { Name = "Current", Unit = "A" }, new() { IsSelect = true, Name = "Speed", Unit = "rpm", CurveColor = "#ff0000f1" }]);
            dt18M.InitFigureData([1, 2]);
            Assert.Equal(("Speed", OxyColor.Parse("#ff0000f1")), Lines(dt18M).Select(line => (line.Title, line.Color)).Single());
            Assert.Equal("rpm", YAxes(dt18M).Single().Unit);
        }

        [Fact]
        public void DerivativeOfARampIsItsSlope()
        {
            var model = NewDT18M(("Speed", "rpm"));
            model.TimeUnit = TimeUnit.Milliseconds;
            model.InitFigureData([0, 2, 4, 6]);

            model.CurrentDisplayMode = (int)DisplayMode.Derivative;
            // The neighbour difference over the 1 ms step, placed at the earlier sample's time, so
            // 4 samples give 3 points of slope 2.
            Assert.Equal([new(0, 2), new(1, 2), new(2, 2)], Lines(model).Single().Points);
            model.CurrentDisplayMode = (int)DisplayMode.Time;
            // Switching back to Time shows the raw samples again.
            Assert.Equal([0, 2, 4, 6], Lines(model).Single().Points.Select(p => p.Y));
        }

        /// <summary>
        /// Linear mode shows the sine amplitude 2, and logarithm mode shows 20·log10(2) ≈ 6.0206.
        /// </summary>
        [Theory]
        [InlineData(FFTDisplayMode.Linear, 2)]
        [InlineData(FFTDisplayMode.Logarithm, 6.0206)]
        public void SpectrumOfASinePeaksAtItsFrequency(FFTDisplayMode mode, double peak)
        {
            var model = NewDT18M(("Speed", "rpm"));
            // 80 samples of a 125 Hz sine with amplitude 2, sampled at 1 kHz; the FFT uses 64 of
            // them starting at index 16.
            model.InitFigureData(Enumerable.Range(0, 80).Select(i => 2 * Math.Sin(2 * Math.PI * 125 * i / 1000.0)).ToArray());
            model.FFTStartPoint = 16;
            model.FFTPointCount = 64;
            model.FFTDisplayMode = mode;
            model.CurrentDisplayMode = (int)DisplayMode.FFT;

            var spectrum = Lines(model).Single().Points;
            // 64 points give 33 bins from 0 to 500 Hz in steps of 1000/64 = 15.625 Hz, so 125 Hz
            // falls exactly on bin 8.
            Assert.Equal(33, spectrum.Count);
            var top = spectrum.MaxBy(p => p.Y);
            Assert.Equal(125, top.X, 6);
            Assert.Equal(peak, top.Y, 3);
        }

        [Fact]
        public void YAxesAreGroupedByUnit()
        {
            var model = NewDT18M(("Speed", "rpm"), ("Current", "A"), ("Target", "rpm"));
            // Six zero samples, two per channel; only the axis layout is checked.
            model.InitFigureData(new double[6]);
            // Ungrouped, each channel has its own y axis, even when two channels share a unit.
            Assert.Equal(3, YAxes(model).Length);

            model.YAxesGroupByUnit = true;
            // Grouped axes follow the order in which each unit first appears, and both rpm series
            // share one axis key.
            Assert.Equal(["rpm", "A"], YAxes(model).Select(axis => axis.Unit));
            var lines = Lines(model);
            Assert.Equal(lines[0].YAxisKey, lines[2].YAxisKey);
            Assert.NotEqual(lines[0].YAxisKey, lines[1].YAxisKey);
            ((IPlotModel)model.ChartPlotModel).Update(true);

            model.YAxesGroupByUnit = false;
            // Ungrouping brings back one axis per channel, titled with the channel name.
            Assert.Equal(["Speed", "Current", "Target"], YAxes(model).Select(axis => axis.Title));
            ((IPlotModel)model.ChartPlotModel).Update(true);
        }

        [Fact]
        public void ExportedFigureDataImportsAsTheSameSeries()
        {
            var model = NewDT18M(("Speed", "rpm"), ("Current", "A"));
            model.TimeUnit = TimeUnit.Microseconds;
            // A negative value, fractions and 1e-7 check that the exported text keeps the points
            // exact, since they are compared for equality.
            model.InitFigureData([1.5, -0.25, 2.125, 1e-7, 3.3, 0.1]);
            var path = Path.GetTempFileName();
            try
            {
                model.ExportFigureData(path);
                // A model with no channels takes its series, colors, units and time unit from the
                // file.
                var imported = NewDT18M();
                imported.ImportFigureData(path);

                Assert.Equal(TimeUnit.Microseconds, imported.TimeUnit);
                Assert.Equal(["rpm", "A"], YAxes(imported).Select(axis => axis.Unit));
                var (before, after) = (Lines(model), Lines(imported));
                Assert.Equal(before.Select(line => (line.Title, line.Color)), after.Select(line => (line.Title, line.Color)));
                Assert.Equal(before[0].Points, after[0].Points);
                Assert.Equal(before[1].Points, after[1].Points);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ContinuousPointsArrivingAfterStartAreShownForTheKeptSpan()
        {
            var model = NewDT18M(("Speed", "rpm"));
            // The fixed data loaded first does not count in the continuous timeline; the last
            // point below reflects the 16000 continuous samples only.
            model.InitFigureData([5, 5]);
            // Both continuous tests make these three set-up calls in this order, and
            // CSInitializationCompleted then stays true until EndContinuousSampling.
            model.PreInitialForContinuousSampling();
            model.InitFigureDataForCS();
            model.StartContinuousSampling();
            Assert.True(model.CSInitializationCompleted);
            model.AddContinuousFigureData(new double[8000]);
            model.AddContinuousFigureData(Enumerable.Repeat(1.0, 8000).ToArray());
            model.EndContinuousSampling();
            Assert.False(model.CSInitializationCompleted);

            // 16000 samples at 1 kHz, 10 s kept
            var points = Lines(model).Single().Points;
            // The last sample, index 15999 at 1 ms, lands at 15.999 s, and the first kept point
            // lies about 10 s earlier, within a couple of samples.
            Assert.Equal(15.999, points[^1].X, 6);
            Assert.InRange(points[0].X, points[^1].X - 10, points[^1].X - 9.998);
        }

        [Fact]
        public void EachTimerTickShowsTheNewContinuousPointsInTheChosenMode()
        {
            var model = NewDT18M(("Speed", "rpm"));
            model.PreInitialForContinuousSampling();
            model.InitFigureDataForCS();
            model.StartContinuousSampling();
            model.AddContinuousFigureData(new double[] { 0, 1, 2 });
            // The mode changes between two batches, yet the count checked below covers all six
            // samples, so the derivative also applies to points that arrived earlier.
            model.CurrentDisplayMode = (int)DisplayMode.Derivative;
            model.AddContinuousFigureData(new double[] { 3, 4, 5 });

            // the update timer ticks every 100 ms; the derivative of 6 samples has 5 points
            Assert.True(SpinWait.SpinUntil(() => { lock (model.ChartPlotModel.SyncRoot) return Lines(model).Single().Points.Count == 5; }, 3000));
            model.EndContinuousSampling();
        }

        [Fact]
        public void FigureDataWithABadNumberLeavesTheTimeUnit()
        {
            var model = NewDT18M(("Speed", "rpm"));
            model.TimeUnit = TimeUnit.Milliseconds;
            var path = Path.GetTempFileName();
            try
            {
                // A TimeUnit line, a Series line with name, color and unit, then time and value
                // rows; the last row holds a value that is not a number.
                File.WriteAllLines(path, ["TimeUnit\tMicroseconds", "Series\tSpeed\t#ffff0000\trpm", "0\t1", "1\tone"]);
                Assert.Throws<FormatException>(() => model.ImportFigureData(path));
                // The failed row leaves the model's time unit as it was, and the Microseconds from
                // the file's header is not kept.
                Assert.Equal(TimeUnit.Milliseconds, model.TimeUnit);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void LegendReverseAndStackChangeThePlotAndItsYAxes()
        {
            var model = NewDT18M(("Speed", "rpm"), ("Current", "A"));
            model.InitFigureData(new double[4]);
            Assert.False(model.ChartPlotModel.IsLegendVisible);
            model.ScopeLegendVisiable = true;
            Assert.True(model.ChartPlotModel.IsLegendVisible);

            model.VerticalStackTraceEnable = true;
            // Stacked, the two axes split the height in halves from the bottom, and reversing
            // swaps each axis's start and end.
            Assert.Equal([(0.0, 0.5), (0.5, 1.0)], YAxes(model).Select(axis => (axis.StartPosition, axis.EndPosition)));
            model.IsReverse = true;
            Assert.Equal([(0.5, 0.0), (1.0, 0.5)], YAxes(model).Select(axis => (axis.StartPosition, axis.EndPosition)));
            model.VerticalStackTraceEnable = false;
            // Unstacked, every axis spans the full height and stays reversed until IsReverse is
            // cleared.
            Assert.All(YAxes(model), axis => Assert.Equal((1.0, 0.0), (axis.StartPosition, axis.EndPosition)));
            model.IsReverse = false;
            Assert.All(YAxes(model), axis => Assert.Equal((0.0, 1.0), (axis.StartPosition, axis.EndPosition)));
        }

        [Fact]
        public void TwoCursorsShowTheirDistanceAndGoWhenPressedAgain()
        {
            var model = NewDT18M(("Speed", "rpm"));
            model.TimeUnit = TimeUnit.Milliseconds;
            model.InitFigureData(new double[10]);
            MovableLineAnnotation[] Cursors() => model.ChartPlotModel.Annotations.OfType<MovableLineAnnotation>().ToArray();

            // Ten 1 ms samples span 0 to 9, and the two cursors start at 3 and 6.
            model.SwitchAnnotationMode(AnnotationMode.Double);
            Assert.Equal([3.0, 6.0], Cursors().Select(cursor => cursor.X));
            Cursors()[1].MoveTo(8.5);
            // Each cursor's text gives its own position and the distance between the two, 8.5 − 3
            // = 5.5.
            Assert.Equal(["3  Δ 5.5", "8.5  Δ 5.5"], Cursors().Select(cursor => cursor.Text));

            model.SwitchAnnotationMode(AnnotationMode.Single);
            Assert.Equal("4.5", Cursors().Single().Text);
            // Choosing Single while a single cursor is shown removes it.
            model.SwitchAnnotationMode(AnnotationMode.Single);
            Assert.Empty(Cursors());
        }

        [Fact]
        public void EachAxisRowShowsOrHidesItsMajorGridLines()
        {
            var model = NewDT18M(("Speed", "rpm"), ("Current", "A"));
            model.InitFigureData(new double[4]);
            // The rows list the time axis first, then one axis per channel.
            Assert.Equal(["Time", "Speed", "Current"], model.AxesToDisplay.Select(axis => axis.Title));

            model.AxesToDisplay[2].ShowMajorGridLines = true;
            model.IsReverse = true;
            // Only the row switched on gets a solid major grid, and reversing keeps it.
            Assert.Equal([LineStyle.None, LineStyle.None, LineStyle.Solid], model.AxesToDisplay.Select(axis => axis.MajorGridlineStyle));
        }

        [Fact]
        public void MajorGridLinesStayForNewDataAndAfterUngrouping()
        {
            var model = NewDT18M(("Speed", "rpm"), ("Current", "A"));
            model.InitFigureData(new double[4]);
            model.AxesToDisplay[0].ShowMajorGridLines = true;
            model.AxesToDisplay[2].ShowMajorGridLines = true;

            // Loading new data keeps each row's grid setting, and so does grouping by unit and
            // ungrouping again.
            model.InitFigureData(new double[4]);
            Assert.Equal([true, false, true], model.AxesToDisplay.Select(axis => axis.ShowMajorGridLines));
            model.YAxesGroupByUnit = true;
            model.YAxesGroupByUnit = false;
            Assert.Equal([LineStyle.Solid, LineStyle.None, LineStyle.Solid], model.AxesToDisplay.Select(axis => axis.MajorGridlineStyle));
        }

        [Fact]
        public void RestoreResetsTheAxesAndClearEmptiesTheSeries()
        {
            var model = NewDT18M(("Speed", "rpm"));
            model.TimeUnit = TimeUnit.Milliseconds;
            model.InitFigureData([1, 2, 3, 4, 5]);
            var time = model.ChartPlotModel.Axes.Single(axis => axis.IsHorizontal());
            // Zooms the time axis to 1..2; Update applies the zoom so that the actual range can be
            // read.
            time.Zoom(1, 2);
            ((IPlotModel)model.ChartPlotModel).Update(true);
            Assert.Equal((1.0, 2.0), (time.ActualMinimum, time.ActualMaximum));

            model.RestorePlot();
            ((IPlotModel)model.ChartPlotModel).Update(true);
            // Restore brings back a range covering all five samples, 0 to 4 ms.
            Assert.True(time.ActualMinimum <= 0 && time.ActualMaximum >= 4);

            model.ClearPoints();
            Assert.Empty(Lines(model).Single().Points);
        }

        [Fact]
        public void ShownCurvesAreTheMovingAverageOfSmoothValuePoints()
        {
            var model = NewDT18M(("Speed", "rpm"));
            model.InitFigureData([3, 6, 9, 0]);

            model.SmoothValue = 3;
            // A trailing window that is shorter at the start: 3, (3+6)/2 = 4.5, (3+6+9)/3 = 6,
            // (6+9+0)/3 = 5.
            Assert.Equal([3, 4.5, 6, 5], Lines(model).Single().Points.Select(p => p.Y));
            model.SmoothValue = 1;
            Assert.Equal([3, 6, 9, 0], Lines(model).Single().Points.Select(p => p.Y));
        }
    }
}
