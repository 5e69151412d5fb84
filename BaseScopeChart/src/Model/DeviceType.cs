namespace BaseScopeChart.Model
{
    /// <summary>
    /// 设备类型
    /// </summary>
    public enum DeviceType : int
    {
        /// <summary>
        /// 未知设备
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// DT18E
        /// </summary>
        DT18E = 1,

        /// <summary>
        /// DT18M
        /// </summary>
        DT18M = 2,

        /// <summary>
        /// DT18
        /// </summary>
        DT18 = 3,

        /// <summary>
        /// DT16
        /// </summary>
        DT16 = 4,

        /// <summary>
        /// DT16E
        /// </summary>
        DT16E = 5
    }
}
