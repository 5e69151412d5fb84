/*
 * A complex number with public real and imaginary parts and a computed magnitude, plus a direct
 * discrete Fourier transform of real-valued samples.
 */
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

        public double Magnitude
        {
            // Recomputed on each read; for example, Re = 3 and Im = 4 give 5.
            get { return Math.Sqrt(Re * Re + Im * Im); }
        }

        /// <summary>
        /// 离散傅里叶变换(Discrete Fourier transform)
        /// </summary>
        public static Complex[] DFT(double[] samples)
        {
            // Computes the direct O(n²) sum X[k] = Σ x[t]·(cos(2πkt/n) − i·sin(2πkt/n)) from
            // tables of n angles. Empty input returns an empty array, and null input throws.
            int n = samples.Length;
            var cos = new double[n];
            var sin = new double[n];
            for (int i = 0; i < n; i++)
            {
                cos[i] = Math.Cos(2 * Math.PI * i / n);
                sin[i] = Math.Sin(2 * Math.PI * i / n);
            }
            var result = new Complex[n];
            for (int k = 0; k < n; k++)
            {
                result[k] = new Complex();
                for (int t = 0; t < n; t++)
                {
                    // Taking k·t mod n picks the table angle; for example, n = 4, k = 3, t = 2
                    // gives 6 % 4 = 2, which is angle π. The long product keeps k·t from
                    // overflowing int when n is above 46,341.
                    int i = (int)((long)k * t % n);
                    result[k].Re += samples[t] * cos[i];
                    result[k].Im -= samples[t] * sin[i];
                }
            }
            return result;
        }
    }
}
