/*
 * Holds a series key, a title and a MergeAxisDto for its Y axis, on top of ScopeBindableBase.
 */
using OxyPlot;
using System.Runtime.CompilerServices;

namespace BaseScopeChart.Model
{
    public class MergeSeriesDto : ScopeBindableBase
    {
        private string _seriesKey;
        private string _title;
        private MergeAxisDto _yAxisMerge;
    }
}
