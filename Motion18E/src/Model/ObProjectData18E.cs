/*
 * Bindable 18E project data: firmware version and suffix, drive and motor references, a parameter
 * dictionary, extended section names and contents, and the scope structure.
 */
using Motion18E.Model;
using Motion18E.Model._18E;
using Prism.Mvvm;
using System.Collections.Generic;

namespace Motion18E.Model
{
    public class ObProjectData18E : BindableBase
    {

        private string firmwareVersion;
        private string firmwareVersionSuffix;

        private string driveReference;
        private string motorReference;
        private Dictionary<string, string> parameterList;
        private string[] extendParamSectionName;
        private string[] extendParamSectionContent;
        private ObProjectScopeStructure scopeStructure;

    }
}
