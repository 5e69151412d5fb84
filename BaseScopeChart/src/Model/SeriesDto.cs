/*
 * Holds a series' bindable title, color and visibility. Each setter raises PropertyChanged through
 * ScopeBindableBase, even when the assigned value is unchanged.
 */
using OxyPlot;

namespace BaseScopeChart.Model
{
    public class SeriesDto : ScopeBindableBase
    {
        private string _title;
        private OxyColor _seriesColor;
        private bool _isVisible;

        public string Title { get => _title; set { _title = value; OnPropertyChanged(); } }
        public OxyColor SeriesColor { get => _seriesColor; set { _seriesColor = value; OnPropertyChanged(); } }
        public bool IsVisible { get => _isVisible; set { _isVisible = value; OnPropertyChanged(); } }
    }
}
