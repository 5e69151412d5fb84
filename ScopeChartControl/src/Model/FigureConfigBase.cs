/*
 * Base figure configuration holding a channels string that starts empty rather than null.
 */
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.Wpf;
using System.Windows;

namespace ScopeChartControl.Model
{
    public class FigureConfigBase : ViewModelBase
    {
        private string channels = string.Empty;
    }
}
