/*
 * Holds one saved figure, with its name, curve series, time unit and the FigureConfig in force, as
 * plain settable properties. Reference properties start null, and TimeUnit starts at Seconds, the
 * first member of its enum.
 */
using System.Collections.Generic;
using BaseScopeChart.Model;
using LogView.Logger;

namespace Motion18E.ScopeControl
{
    public class FigureData
    {
        private string name;

        private List<FigureSeries> seriesList;

        private TimeUnit timeUnit;

        private FigureConfig config;

        private static readonly ICommonLogger _logger;

        public string Name { get => name; set => name = value; }
        public List<FigureSeries> SeriesList { get => seriesList; set => seriesList = value; }
        public TimeUnit TimeUnit { get => timeUnit; set => timeUnit = value; }
        public FigureConfig Config { get => config; set => config = value; }
    }
}
