/*
 * Communication settings of an 18E device: com name, baud rate and default flag.
 */
namespace Motion18E.Model.Project
{
    public class M18EDeviceCommunication
    {
        private string comName;
        private int baudRate;
        private bool useDefaultSettings;
    }
}
