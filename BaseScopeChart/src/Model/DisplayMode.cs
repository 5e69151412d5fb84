/*
 * Lists display modes for plotted data: time domain, FFT, or derivative.
 */
namespace BaseScopeChart.Model
{
    public enum DisplayMode
    {
        Time = 0,  // 时域显示模式
        FFT = 1,   // 傅立叶变换显示模式
        Derivative	 = 2,	// 微分显示模式
    }
}
