/*
 * Holds DT18E plot settings as private fields; only the sample rate is exposed, through a plain
 * property that stores the value without raising any change notification.
 */
using System;

namespace ScopeChartControl.Model.DT18E
{
    public class FigureConfig : ViewModelBase
    {
        private EventHandler ChannelSelectionChanged;

        //伴随ChannelSelectionChanged一起使用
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
        /// <summary>
        /// The channel list starts as an empty string, unlike the other string fields, which start
        /// null.
        /// </summary>
        private string channels = string.Empty;

        /// <summary>
        /// 每秒采样数
        /// </summary>
        public string SampleRate
        {
            get { return sampleRate; }
            set { sampleRate = value; }
        }
    }
}
