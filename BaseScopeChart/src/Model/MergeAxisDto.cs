/*
 * Holds title and unit strings for an axis, with change notification inherited from
 * ScopeBindableBase.
 */
using System.Runtime.CompilerServices;
using OxyPlot;

namespace BaseScopeChart.Model
{
    public class MergeAxisDto : ScopeBindableBase
    {
        private string _titleDto;
        private string _title;
        private string _unit;
    }
}
