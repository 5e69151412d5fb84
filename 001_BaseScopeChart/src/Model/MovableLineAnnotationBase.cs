using LogView.Logger;
using OxyPlot;
using OxyPlot.Annotations;
using System.Windows;

namespace BaseScopeChart.Model
{
    public class MovableLineAnnotationBase : LineAnnotation
    {
        private bool _selected;
        private AnnotationMode _mode;
        private bool _editing;
        private static double _lastEditPosition;
        private readonly ICommonLogger _logger;
    }
}
