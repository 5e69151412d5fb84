using OxyPlot;
using System;
using System.Collections.Generic;

namespace Motion18E.ScopeControl
{
    // 曲线数据
    public class FigureSeries
    {
        private Guid id;

        private string name;

        private List<DataPoint> points;

        private string color;
    }
}
