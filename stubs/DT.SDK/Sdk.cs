// Stand-in for the device SDK (DT.*), which we cannot have here: the types ScopeChart's
// dependency properties name (of ChannelSelectionReadModel the members ScopeChart reads), and the
// SDK's logger lookup.
using LogView.Logger;

namespace DT.SDK
{
    /// <summary>One upload of scope samples from a device.</summary>
    public class ScopeData
    {
        /// <summary>The raw samples: one of each selected channel in turn.</summary>
        public int[] Datas { get; set; } = [];
    }

    /// <summary>The value type of a scope channel.</summary>
    public enum ValueType
    {
    }
}

namespace DT.SDK.Model
{
    public class ScopeRefTrigger
    {
    }

    /// <summary>A channel the scope can sample, and whether it is selected.</summary>
    public class ChannelSelectionReadModel
    {
        public bool IsSelect { get; set; }
        public string? CurveColor { get; set; }
        public string? Address { get; set; }
        public string? Name { get; set; }
        public string? DataType { get; set; }
        public int? MinValue { get; set; }
        public long? MaxValue { get; set; }
        public string? Unit { get; set; }
        public int? Friction { get; set; }
    }

    public class SampleChannelConfigReadModel
    {
    }

    public class CalFuncRuntimeConfig
    {
    }

    public enum TriggerModeType
    {
    }

    public enum ChartType
    {
    }
}

namespace DT.Common.Utils
{
    public static class LoggerUtil
    {
        public static ICommonLogger GetLogger(string name) => LogManager.GetLogger(name);
    }
}
