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
    }
}
