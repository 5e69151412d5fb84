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
    }
}
