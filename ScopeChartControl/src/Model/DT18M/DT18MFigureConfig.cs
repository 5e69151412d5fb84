/*
 * Figure configuration for the DT18M scope: sample rate, trigger position, trigger condition and
 * two trigger names, copyable through ICloneable.
 */
using System;

namespace ScopeChartControl.Model.DT18M
{
    public class DT18MFigureConfig : FigureConfigBase, ICloneable
    {
        private ushort _sampleRate;

        private ushort _triggerPosSettingt;
        private ushort _currentTriggerCondition;
        private string triggerA;
        private string triggerB;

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
            // MemberwiseClone makes a shallow copy; the fields declared here are ushort or string.
            return MemberwiseClone();
        }
    }
}
