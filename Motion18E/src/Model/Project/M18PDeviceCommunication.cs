/*
 * Communication settings of an 18P device: com name, baud rate and default flag.
 */
namespace Motion18E.Model.Project
{
    public class M18PDeviceCommunication
    {
        private string comName;
        private int baudRate;
        private bool useDefaultSettings;
    }
}
