/*
 * Trigger settings for the DT18M scope: DT18MScopeTrigger holds trigger parameters A and B and a
 * list of selectable trigger objects, and each DT18MScopeTriggerParam holds a trigger object name,
 * condition and level.
 */
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using System.Collections.ObjectModel;

namespace ScopeChartControl.Model.DT18M
{
    public class DT18MScopeTrigger : ViewModelBase
    {
        private DT18MScopeTriggerParam scopeTriggerA;
        private DT18MScopeTriggerParam scopeTriggerB;
        private ObservableCollection<string> _scopeTriggerObjectList;
    }

    public class DT18MScopeTriggerParam : ScopeTriggerBase
    {
        private string _scopeTriggerObject;
        private int _scopeTriggerCondition;
        private int _scopeTriggerLevel;
    }
}
