/*
 * Holds continuous-sampling settings, a sample rate and its multiple, and can be cloned.
 */
using OxyPlot.Series;
using System;
using System.Collections.Concurrent;
using System.Timers;

namespace ScopeChartControl.Model.DT18M
{
    public class DT18MContinuousFigureConfig : FigureConfigBase, ICloneable
    {
        private ushort _sampleRate;

        private ushort _sampleRateMultiple;

        /// <summary>
        /// 每秒采样数
        /// </summary>
        public ushort SampleRate
        {
            get { return _sampleRate; }
            set { _sampleRate = value; }
        }

        public object Clone()
        {
            // MemberwiseClone makes a shallow copy: value fields are copied, and reference-type
            // fields, if any, are shared with the original.
            return MemberwiseClone();
        }
    }
}
