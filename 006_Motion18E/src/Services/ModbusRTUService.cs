using System.Linq;
using SerialPorts;
using LogView.Logger;

namespace Motion18E.Services
{
    public class ModbusRTUService : IModbusRTU
    {
        private readonly ISerialPortOperator _communication;
        private bool disposedValue;

        private enum FuncCode : byte
        {
            /// <summary>
            /// Reads the values from one or several data points that represent holding registers
            /// </summary>
            FC03 = 0x03,
            /// <summary>
            /// Writes values into one or several data points that represent holding registers
            /// </summary>
            FC10 = 0x10,
            /// <summary>
            /// Ecapsulated Interface Transport
            /// </summary>
            FC43 = 0x2B
        };
    }
}
