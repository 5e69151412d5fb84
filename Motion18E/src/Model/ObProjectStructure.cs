/*
 * Bindable project structure: project info, plus 18E data, fault parameters and the request cache
 * as JSON strings.
 */
using Prism.Mvvm;

namespace Motion18E.Model
{
    public class ObProjectStructure : BindableBase
    {
        private ObProjectInfo projectInfo;
        private string obProjectData18EJson;
        private string faultParamJson;
        private string requestParamCacheJson;
    }
}
