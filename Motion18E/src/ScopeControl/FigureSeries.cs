/*
 * One plotted curve with an id, a name, a color string and its OxyPlot points; ExportFigureData
 * and ImportFigureData write and read these fields as Series and Point lines.
 */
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

        public Guid Id { get => id; set => id = value; }
        public string Name { get => name; set => name = value; }
        public List<DataPoint> Points { get => points; set => points = value; }
        public string Color { get => color; set => color = value; }
    }
}
