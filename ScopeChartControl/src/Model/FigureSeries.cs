/*
 * Describes one plotted series by a Guid identifier, a name and a color string.
 */
using System;

namespace ScopeChartControl.Model
{
    public class FigureSeries
    {
        private Guid _seriesId;
        private string name;
        private string color;
    }
}
