/*
 * Export wrapper: device configuration data plus a communication string.
 */
namespace Motion18E.Model
{
    public class ExportParameter
    {
        private ExportParameterData deviceConfig;
        private string communication;
    }
}
