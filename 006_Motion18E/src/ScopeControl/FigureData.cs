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
    }
}
