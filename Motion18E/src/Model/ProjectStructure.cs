/*
 * Bindable project structure: project info, plus 18E data, fault parameters and the request cache
 * as JSON strings.
 */
using Motion18E.Model;
using Prism.Mvvm;

namespace Motion18E.Model
{
    public class ProjectStructure : BindableBase
    {
        private ProjectInfo projectInfo;
        private string projectData18EJson;
        private string faultParamJson;
        private string requestParamCacheJson;
    }
}
