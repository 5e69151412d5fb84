/*
 * View model for DT18M scope channel data, holding one observable collection of integers.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace ScopeChartControl.Model.DT18M
{
    /// <summary>
    /// 10个通道
    /// </summary>
    public class DT18MScopeData : ViewModelBase
    {
        private ObservableCollection<int> _scopeChannelData; //长度为10，与DT18M_Scope.DT18MCommonScopeChannels总数一致
    }
}
