/*
 * Frequency characteristic modes with explicit codes, each tagged with a Chinese Description
 * attribute for display.
 */
using OxyPlot;
using System.ComponentModel;

namespace ScopeChartControl.Model.DT18M
{
    public enum FrequencyCharaMode
    {
        /// <summary>
        /// 机械特性
        /// </summary>
        [Description("机械特性")]
        MechanicalCharacteristic = 0x10,

        /// <summary>
        /// 速度开环
        /// </summary>
        [Description("速度开环")]
        VelocityOpening = 0x12,

        /// <summary>
        /// 速度闭环
        /// </summary>
        [Description("速度闭环")]
        VelocityClosedLoop = 0x11
    }
}
