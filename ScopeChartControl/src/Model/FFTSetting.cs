/*
 * FFT settings: a start point and a point count, both short, and a linear or logarithmic display
 * mode.
 */
namespace ScopeChartControl.Model
{
    public enum FFTDisplayMode
    {
        Linear,
        Logarithm
    }

    public class FFTSetting
    {
        private short _fftStartPoint;
        private short _fftPointCount;
        private FFTDisplayMode _fftDisplayMode;
    }
}
