/*
 * Exception for failed Modbus RTU exchanges. It carries a byte error code naming which check
 * failed (write timeout, read timeout, wrong reply address, bad CRC, or anything else) along with
 * its message.
 */
using System;

namespace Motion18E.Services
{
    public enum ModbusErrorCode : byte
    {
        WriteTimeout = 0X01,
        ReadTimeout = 0X02,
        InvalidDeviceAddress = 0x03,
        InvalidCRC = 0x04,
        UnknowError = 0XFF
    }
    public class ModbusRTUException : Exception
    {
        private readonly string _message;
        private ModbusErrorCode modbusErrorCode;

        public ModbusRTUException(ModbusErrorCode errorCode, string message)
        {
            modbusErrorCode = errorCode;
            _message = message;
        }

        public ModbusErrorCode ModbusErrorCode => modbusErrorCode;

        /// <summary>
        /// Overridden because the base constructor never receives the text, so base.Message would
        /// hold only the default exception text.
        /// </summary>
        public override string Message => _message;
    }
}
