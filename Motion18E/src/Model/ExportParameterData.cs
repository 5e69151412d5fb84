/*
 * Exported device data: drive and motor references, firmware version and a string dictionary of
 * extra information.
 */
using System.Collections.Generic;

namespace Motion18E.Model
{
    public class ExportParameterData
    {
        private string driveReference;
        private string motorReference;
        private string firmWareVersion;
        private Dictionary<string, string> extendInfo;
    }
}
