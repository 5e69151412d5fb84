/*
 * Holds a scope figure's sampling and trigger settings and converts them to and from key=value
 * text. ToLines emits eleven lines in a fixed order and formats the numbers with the invariant
 * culture. FromValues takes a dictionary already split into those same eleven keys and parses the
 * numbers the same way. The setters only store values and raise no change notification.
 */
using BaseScopeChart.Model;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Motion18E.ScopeControl
{
    public class FigureConfig : ViewModelBase
    {
        private EventHandler configChanged;

        private string sampleRate;

        private int mode;

        private int delay;

        private string triggerDelay;

        private string filter;

        private int triggerType;

        private string triggerAddress;

        private double levelH;

        private double levelL;

        private string trigger;

        private string channels;

        /// <summary>
        /// Kept as text, so it is written unchanged and read back unparsed and any value
        /// round-trips, except that a null string comes back as empty after a write and read.
        /// </summary>
        public string SampleRate { get => sampleRate; set => sampleRate = value; }
        public int Mode { get => mode; set => mode = value; }
        public int Delay { get => delay; set => delay = value; }
        public string TriggerDelay { get => triggerDelay; set => triggerDelay = value; }
        public string Filter { get => filter; set => filter = value; }
        public int TriggerType { get => triggerType; set => triggerType = value; }
        public string TriggerAddress { get => triggerAddress; set => triggerAddress = value; }
        /// <summary>
        /// Invariant formatting writes 2.5 as "LevelH=2.5" even under a culture that uses a comma
        /// decimal separator, and FromValues reads it back as 2.5.
        /// </summary>
        public double LevelH { get => levelH; set => levelH = value; }
        public double LevelL { get => levelL; set => levelL = value; }
        public string Trigger { get => trigger; set => trigger = value; }
        public string Channels { get => channels; set => channels = value; }

        // 配置文件与曲线数据文件的文本格式: 每行 键=值, 数字按不变区域性书写
        internal IEnumerable<string> ToLines() => new[]
        {
            $"SampleRate={SampleRate}",
            FormattableString.Invariant($"Mode={Mode}"),
            FormattableString.Invariant($"Delay={Delay}"),
            $"TriggerDelay={TriggerDelay}",
            $"Filter={Filter}",
            FormattableString.Invariant($"TriggerType={TriggerType}"),
            $"TriggerAddress={TriggerAddress}",
            FormattableString.Invariant($"LevelH={LevelH}"),
            FormattableString.Invariant($"LevelL={LevelL}"),
            $"Trigger={Trigger}",
            $"Channels={Channels}"
        };

        /// <summary>
        /// A missing key throws KeyNotFoundException, numeric text that won't parse throws
        /// FormatException, and any extra keys in the dictionary are ignored.
        /// </summary>
        internal static FigureConfig FromValues(Dictionary<string, string> values) => new FigureConfig
        {
            SampleRate = values["SampleRate"],
            Mode = int.Parse(values["Mode"], CultureInfo.InvariantCulture),
            Delay = int.Parse(values["Delay"], CultureInfo.InvariantCulture),
            TriggerDelay = values["TriggerDelay"],
            Filter = values["Filter"],
            TriggerType = int.Parse(values["TriggerType"], CultureInfo.InvariantCulture),
            TriggerAddress = values["TriggerAddress"],
            LevelH = double.Parse(values["LevelH"], CultureInfo.InvariantCulture),
            LevelL = double.Parse(values["LevelL"], CultureInfo.InvariantCulture),
            Trigger = values["Trigger"],
            Channels = values["Channels"]
        };
    }
}
