/*
 * Holds FFT settings: the start and end channel numbers and the display mode.
 */
using OxyPlot;

namespace BaseScopeChart.Model
{
    public class FFTSetting
    {
        private short _fftStart;    // FFT起始通道号
        private short _fftEnd;      // FFT结束通道号
        private FFTDisplayMode _fftDisplayMode;	// FFT显示模式：Linear为纯FFT，Logarithm为对数显示
    }
}
