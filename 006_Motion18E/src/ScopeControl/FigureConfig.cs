using BaseScopeChart.Model;
using System;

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

        public string SampleRate { get => sampleRate; set => sampleRate = value; }
        public int Mode { get => mode; set => mode = value; }
        public int Delay { get => delay; set => delay = value; }
        public string TriggerDelay { get => triggerDelay; set => triggerDelay = value; }
        public string Filter { get => filter; set => filter = value; }
        public int TriggerType { get => triggerType; set => triggerType = value; }
        public string TriggerAddress { get => triggerAddress; set => triggerAddress = value; }
        public double LevelH { get => levelH; set => levelH = value; }
        public double LevelL { get => levelL; set => levelL = value; }
        public string Trigger { get => trigger; set => trigger = value; }
        public string Channels { get => channels; set => channels = value; }
    }
}
