/*
 * Wraps an IModbusRTU link to one drive and keeps the holding-register addresses and fixed
 * two-byte payloads for logging in, resetting the CPU and staging motor programming. The service
 * owns the Modbus link, so disposing the service disposes the link. The link must not be shared
 * with another owner that disposes it.
 */
using LogView.Logger;
using System;
using System.Buffers.Binary;
using System.Collections.ObjectModel;

namespace Motion18E.Services
{
    internal class DeviceOperationService : IDisposable
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create(nameof(DeviceOperationService));
        private readonly IModbusRTU _modbusRTU;

        private bool disposedValue;
        /// <summary>
        /// Target device address and timeout for register calls; both stay zero until something
        /// assigns them.
        /// </summary>
        private byte _deviceAddr;
        private ushort _timeout;

        public DeviceOperationService(IModbusRTU modbusRTU)
        {
            _modbusRTU = modbusRTU;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _modbusRTU.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private static class RegisterAddr
        {
            /// <summary>
            /// ProgramNumber and Login share 0x603E, so a Login write and a program-number read
            /// address the same register.
            /// </summary>
            public static readonly ushort ProgramNumber = 0x603E;//状态的登录
            public static readonly ushort DataNumber = 0x603F;
            public static readonly ushort VersionNumber = 0x65AC;
            public static readonly ushort RevisionNumber = 0x6593;
            public static readonly ushort AccessLevel = 0x66B2;
            public static readonly ushort CpuReset = 0x6719;
            public static readonly ushort Login = 0x603E;
            public static readonly ushort MotorPrograming = 0x60BF;
        }
        /// <summary>
        /// Each payload is one register's two bytes, high byte first, in the order
        /// WriteHoldingRegister sends them. The ReadOnlyCollection wrapper matches that parameter
        /// type and keeps callers from changing the shared static arrays.
        /// </summary>
        private static class RegisterWriteData
        {
            public static readonly ReadOnlyCollection<byte> Login = new ReadOnlyCollection<byte>([0x00, 0x1E]);
            public static readonly ReadOnlyCollection<byte> CpuResetUpdateFlag = new ReadOnlyCollection<byte>([0x55, 0xAA]);
            public static readonly ReadOnlyCollection<byte> CpuReset = new ReadOnlyCollection<byte>([0x00, 0x01]);
            public static readonly ReadOnlyCollection<byte> BeginMotorProgramingDataTransmission = new ReadOnlyCollection<byte>([0x00, 0x05]);
            public static readonly ReadOnlyCollection<byte> MotorProgramingPackEnd = new ReadOnlyCollection<byte>([0x00, 0x02]);
            public static readonly ReadOnlyCollection<byte> FlushPart1MotorProgrammingData = new ReadOnlyCollection<byte>([0x00, 0x03]);
            public static readonly ReadOnlyCollection<byte> FlushPart2MotorProgrammingData = new ReadOnlyCollection<byte>([0x00, 0x04]);
            public static readonly ReadOnlyCollection<byte> MotorParamsPrograming = new ReadOnlyCollection<byte>([0x00, 0x06]);
        }
    }
}
