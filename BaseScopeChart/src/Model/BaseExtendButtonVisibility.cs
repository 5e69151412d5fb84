using System;

namespace BaseScopeChart.Model
{
    /// <summary>
    /// 额外按键：显示哪些导入导出按键，可组合
    /// </summary>
    [Flags]
    public enum BaseExtendButtonVisibility
    {
        Default = 0,            // 不显示额外按键
        ImportConfig = 1,       // 导入配置
        ExportConfig = 2,       // 导出配置
        ImportFigureData = 4,   // 导入波形数据
        ExportFigureData = 8    // 导出波形数据
    }
}
