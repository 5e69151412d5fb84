using OxyPlot.Axes;
using OxyPlot.Series;
using System.Windows;
using System.Windows.Media.Effects;

namespace ScopeChartControl.Extensions
{
    public class Complex
    {
        //Variable for Real number part of Complex Class
        public double Re;

        //Variable for Imaginary Number part of Complex Class
        public double Im;
    }
}
