/*
 * Lists FFT amplitude scales: linear, logarithmic, or peak-to-peak dB.
 */
namespace BaseScopeChart.Model
{
    public enum FFTDisplayMode
    {
        Linear = 0,   // 线性显示模式
        Logarithm = 1, // 对数显示模式
        DBPK_PK = 2    // 峰峰值dB显示模式
    }
}
