/*
 * Figure data for the DT18M WC chart. DT18MWCFigureData keeps a start time string, a list of
 * DT18MWCFigureSeries, a smoothing value, output and resonant frequency data with their units, and
 * an excitation name for the header. Each DT18MWCFigureSeries adds a parameter unit to
 * FigureSeries.
 */
using LogView.Logger;
using OxyPlot.Series;
using ScopeChartControl.Model.DT18E;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows;

namespace ScopeChartControl.Model.DT18M
{
    public class DT18MWCFigureData : DT18MBaseWCFigureDataModel
    {
        /// <summary>
        /// 所有的初始化时间(Initialization time of all)
        /// </summary>
        private string initDateTimeString; //2016/08/29 09 54 23

        private List<DT18MWCFigureSeries> series;
        private int waveformSmoothValue;
        private double[] outputAndResonantFrequencyDatas;
        private double[] outputAndResonantFrequencyUnits;
        private string strTxExcitationNameInHeader;
        private static readonly ICommonLogger _logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.FullName);
    }

    public class DT18MWCFigureSeries : FigureSeries
    {
        private string paramUnit;
    }
}
