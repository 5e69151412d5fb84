using LogView.Logger;

namespace BaseScopeChart.Logging
{
    /// <summary>
    /// 示波器控件的默认日志组件
    /// </summary>
    public class DefaultLogger : ICommonLogger
    {
    }
}
