/*
 * Holds the waveform comparison's frequency characteristic mode and the current excitation's
 * parameter, unit and name; unit and name start null.
 */
using System.Runtime.CompilerServices;

namespace ScopeChartControl.Model.DT18M
{
    public class DT18MBaseWCFigureDataModel : ViewModelBase
    {
        private FrequencyCharaMode frequencyChara;

        private int currentExcitationParam;
        private string currentExcitationUnit = null;
        private string currentExcitationName = null;
    }
}
