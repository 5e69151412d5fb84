using OxyPlot;

namespace BaseScopeChart.Model
{
    public class SeriesDto : ScopeBindableBase
    {
        private string _title;
        private OxyColor _seriesColor;
        private bool _isVisible;
    }
}
