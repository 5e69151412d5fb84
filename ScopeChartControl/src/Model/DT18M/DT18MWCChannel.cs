using LogView.Logger;
using System.Runtime.CompilerServices;

namespace ScopeChartControl.Model.DT18M
{
    /// <summary>
    /// 加截按钮主要是为了排列时候占用一个位置
    /// </summary>
    public class DT18MWCChannel : ViewModelBase
    {
        private string name;

        /// <summary>
        /// User can select the color of the curve(Blue,Red,Green etc).
        /// </summary>
        private string _curveColor;
    }
}
