/*
 * 18E scope data: a trigger list, a visualization settings dictionary and a scope structure JSON
 * string.
 */
using Motion18E.Model._18E;
using System.Collections.Generic;

namespace Motion18E.Model.Project
{
    public class M18EScopeData
    {
        private string[] triggerList;
        private Dictionary<string, string> visualizationSettingParam;
        private string scopeStructJson;
    }
}
