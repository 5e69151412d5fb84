/*
 * Adds to the base oscilloscope chart file export and import of the chart configuration and of
 * recorded curves, parsing of the sample rate, and replacement of the plot's axes and series.
 * Files hold one key=value line each, and numbers are written and read in the invariant culture.
 * The state these overrides share is configFile and figureData: the imports replace them, the
 * exports write them, and GetSampleRateInSeconds reads configFile. Any exception makes an override
 * return false.
 */
using BaseScopeChart;
using BaseScopeChart.Model;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using LogView.Logger;
using OxyPlot;

namespace Motion18E.ScopeControl
{
    public class OscilloscopeChart18E : OscilloscopeChart
    {
        private static readonly ICommonLogger _logger;
        private ObservableCollection<ChannelSelectionParam> channelSelectionParams;
        private List<ChannelSelectionParam> selectedChannels;
        private ObservableCollection<ScopeTriggerParam> scopeTriggers;
        private ScopeTriggerParam? selectScopeTrigger;
        private FigureConfig configFile = new FigureConfig { SampleRate = "1s" };
        private FigureData figureData;

        protected override bool ExportConfig(string filePath)
        {
            try
            {
                File.WriteAllLines(filePath, configFile.ToLines());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected override bool ImportConfig(string filePath)
        {
            try
            {
                // A line without '=' or a repeated key throws, so configFile is replaced only when
                // the whole file parses.
                configFile = FigureConfig.FromValues(File.ReadAllLines(filePath).Select(SplitLine).ToDictionary());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected override bool ExportFigureData(string filePath)
        {
            try
            {
                // Name and TimeUnit come first, then the config lines, then each Series line
                // followed by its own Point lines; the import relies on that order.
                var lines = new List<string> { $"Name={figureData.Name}", $"TimeUnit={figureData.TimeUnit}" };
                lines.AddRange(figureData.Config.ToLines());
                foreach (var series in figureData.SeriesList)
                {
                    // The name goes last because the import splits this value into at most three
                    // parts, so the name may itself contain ';'.
                    lines.Add($"Series={series.Id};{series.Color};{series.Name}");
                    // For example, X 0.5 and Y -1.25 give "Point=0.5;-1.25", which ParseDouble
                    // reads back under any culture.
                    lines.AddRange(series.Points.Select(point => FormattableString.Invariant($"Point={point.X};{point.Y}")));
                }
                File.WriteAllLines(filePath, lines);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected override bool ImportFigureData(string filePath)
        {
            try
            {
                var values = new Dictionary<string, string>();
                var seriesList = new List<FigureSeries>();
                foreach (var (key, value) in File.ReadAllLines(filePath).Select(SplitLine))
                {
                    if (key == "Series")
                    {
                        string[] parts = value.Split(';', 3);
                        seriesList.Add(new FigureSeries { Id = Guid.Parse(parts[0]), Color = parts[1], Name = parts[2], Points = new List<DataPoint>() });
                    }
                    else if (key == "Point")
                    {
                        string[] xy = value.Split(';');
                        // A point joins the most recent series; a Point line before any Series
                        // line throws, and the import returns false.
                        seriesList[^1].Points.Add(new DataPoint(ParseDouble(xy[0]), ParseDouble(xy[1])));
                    }
                    else
                    {
                        // All other keys, Name and TimeUnit included, go to one dictionary, and a
                        // repeated key keeps its last value.
                        values[key] = value;
                    }
                }
                // figureData is set only after every line parses, and a missing Name or TimeUnit
                // key throws; TimeUnit parses back because the export writes the member name.
                figureData = new FigureData { Name = values["Name"], TimeUnit = Enum.Parse<TimeUnit>(values["TimeUnit"]), Config = FigureConfig.FromValues(values), SeriesList = seriesList };
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 采样率文本为数字加时间单位 s、ms 或 us (如 "62.5us"), 无单位时按秒
        /// </summary>
        protected override double GetSampleRateInSeconds()
        {
            string sampleRate = configFile.SampleRate.Trim();
            double scale = sampleRate.EndsWith("us") ? 1e-6 : sampleRate.EndsWith("ms") ? 1e-3 : 1;
            // TrimEnd strips any trailing run of u, m, s and spaces: "62.5us" gives 62.5 × 1e-6 =
            // 6.25e-5, "250ms" gives 0.25, and "2" gives 2.
            return ParseDouble(sampleRate.TrimEnd('u', 'm', 's', ' ')) * scale;
        }

        /// <summary>
        /// 给出的轴或曲线替换Plot模型上现有的, 为null的保持不变
        /// </summary>
        protected override void UpdateAxesAndSeries(OxyPlot.Axes.Axis[] axes = null, OxyPlot.Series.Series[] series = null)
        {
            // The lock object is inherited, so code that takes the same lock never sees the model
            // halfway through the swap; an empty array clears the axes or series, while null keeps
            // them.
            lock (scopePlotModelAxeslock)
            {
                if (axes != null)
                {
                    ChartPlotModel.Axes.Clear();
                    foreach (var axis in axes)
                        ChartPlotModel.Axes.Add(axis);
                }
                if (series != null)
                {
                    ChartPlotModel.Series.Clear();
                    foreach (var item in series)
                        ChartPlotModel.Series.Add(item);
                }
            }
            // Passing true makes OxyPlot reload the series data before it redraws; this runs even
            // when both arguments are null.
            ChartPlotModel.InvalidatePlot(true);
        }

        /// <summary>
        /// The split happens at the first '=' only, so values may contain '='; a line without '='
        /// throws, and the import overrides turn that into false.
        /// </summary>
        private static (string Key, string Value) SplitLine(string line)
        {
            string[] parts = line.Split('=', 2);
            return (parts[0], parts[1]);
        }

        /// <summary>
        /// This mirrors the invariant formatting of exported points, so "0.5" reads as one half
        /// under any culture.
        /// </summary>
        private static double ParseDouble(string text) => double.Parse(text, CultureInfo.InvariantCulture);
    }
}
