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
    }
}
