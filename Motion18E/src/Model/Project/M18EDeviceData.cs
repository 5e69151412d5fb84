/*
 * Data of one 18E device: drive and motor references, firmware version and suffix, a parameter
 * dictionary, arrays of extended section names and contents, and scope data.
 */
using Motion18E.Model._18E;
using System.Collections.Generic;

namespace Motion18E.Model.Project
{
    public class M18EDeviceData
    {
        private string driveReference;
        private string motorReference;
        private string firmWareVersion;
        private string firmWareSuffix;
        private Dictionary<string, string> parameters;
        private string[] extendParamSectionName;
        private string[] extendParamSectionContent;
        private M18EScopeData scopeData;
    }
}
