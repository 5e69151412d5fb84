/*
 * Holds bindable axis settings. Each setter stores its value and raises PropertyChanged, with the
 * property's name filled in by CallerMemberName. The class implements the interface itself instead
 * of deriving from ScopeBindableBase.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using OxyPlot;

namespace BaseScopeChart.Model
{
    public class AxisDto : INotifyPropertyChanged
    {
        private bool _isPanEnable;
        private bool _isZoomEnabled;
        private string _key;
        private string _title;
        private OxyColor _textColor;
        private bool _showMajorGridLines;
        private double _majorGridlineThickness;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Setters raise the event on every assignment, even when the new value equals the old one.
        /// </summary>
        public bool IsPanEnable { get => _isPanEnable; set { _isPanEnable = value; OnPropertyChanged(); } }
        public bool IsZoomEnabled { get => _isZoomEnabled; set { _isZoomEnabled = value; OnPropertyChanged(); } }
        public string Key { get => _key; set { _key = value; OnPropertyChanged(); } }
        public string Title { get => _title; set { _title = value; OnPropertyChanged(); } }
        public OxyColor TextColor { get => _textColor; set { _textColor = value; OnPropertyChanged(); } }
        public bool ShowMajorGridLines { get => _showMajorGridLines; set { _showMajorGridLines = value; OnPropertyChanged(); } }
        public double MajorGridlineThickness { get => _majorGridlineThickness; set { _majorGridlineThickness = value; OnPropertyChanged(); } }

        /// <summary>
        /// The event is raised only when a handler is attached; with none, the call does nothing.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
