/*
 * Mutable complex number holding real and imaginary double parts.
 */
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using System.Net.Http.Headers;

namespace BaseScopeChart.Extensions
{
	public class Complex
	{
        public double Re;
        public double Im;
    }
}
