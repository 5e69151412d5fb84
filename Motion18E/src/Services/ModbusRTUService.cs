/*
 * Speaks Modbus RTU over a serial port operator. Each public call builds a request payload, and
 * Transfer frames it with the device address, function code and CRC, sends it, and reads back a
 * reply of the length the caller predicts. Transfer first reads the 5 bytes an exception reply
 * would fill, fetches the rest only when the function code matches, and checks address, CRC and
 * function code before returning the frame. Callers then pick values out of the raw frame at fixed
 * offsets. The service owns the operator and disposes it.
 */
using System.Linq;
using SerialPorts;
using LogView.Logger;
using System;
using System.Buffers.Binary;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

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

        /// <summary>
        /// MEI type of Read Device Identification (FC43)
        /// </summary>
        private const byte ReadDeviceIdentification = 0x0E;

        public ModbusRTUService(ISerialPortOperator communication)
        {
            _communication = communication;
        }

        public bool Connect() => _communication.Connect();

        public void Disconnect() => _communication.Disconnect();

        public short[] ReadHoldingRegister(byte deviceAddr, ushort registerAddr, ushort readLen, int timeout = 1000)
        {
            // A read reply is address, function, byte count, 2·readLen data bytes and 2 CRC bytes;
            // readLen 2 gives 9 bytes with the registers at offsets 3 and 5.
            var reply = Transfer(deviceAddr, FuncCode.FC03, [.. BigEndian(registerAddr), .. BigEndian(readLen)], 5 + readLen * 2, timeout);
            // Each register is a big-endian 16-bit word read as signed, so 0xFFFF comes back as
            // -1.
            return Enumerable.Range(0, readLen).Select(i => BinaryPrimitives.ReadInt16BigEndian(reply.AsSpan(3 + i * 2))).ToArray();
        }

        public void WriteHoldingRegister(byte deviceAddr, ushort registerAddr, ReadOnlyCollection<byte> data, int timeout = 1000)
        {
            // Rounds an odd byte count up to whole registers: 3 bytes give 2 registers, 2 bytes
            // give 1, and an empty collection gives 0.
            var count = (ushort)((data.Count + 1) / 2);
            byte[] echo = [.. BigEndian(registerAddr), .. BigEndian(count)];
            // The payload is start address, register count, byte count, then the data padded with
            // one zero byte when odd, so 3 bytes go out as 4. The normal reply is a fixed 8 bytes.
            var reply = Transfer(deviceAddr, FuncCode.FC10, [.. echo, (byte)(count * 2), .. data, .. new byte[data.Count % 2]], 8, timeout);
            // A write reply repeats the start address and register count at offsets 2 to 5; any
            // difference means the device did not answer this request as sent.
            if (!reply.AsSpan(2, 4).SequenceEqual(echo))
                throw new ModbusRTUException(ModbusErrorCode.UnknowError, "The write reply does not echo the request");
        }

        public T EncapsulatedInterface<T>(byte deviceAddr, ushort productIdCode, int timeout = 1000) where T : struct
        {
            var size = Marshal.SizeOf<T>();
            // The request is the MEI type, productIdCode's low byte as the read code, and starting
            // object 0. The expected reply is 4 header bytes, then T's marshalled size, then 2 CRC
            // bytes, so T's layout must match the device's answer byte for byte.
            var reply = Transfer(deviceAddr, FuncCode.FC43, [ReadDeviceIdentification, (byte)productIdCode, 0x00], 6 + size, timeout);
            var ptr = Marshal.AllocHGlobal(size);
            try
            {
                // after function code, MEI type and read device id code
                Marshal.Copy(reply, 4, ptr, size);
                // The copy goes through unmanaged memory because PtrToStructure applies T's
                // MarshalAs layout, such as fixed-width arrays, when it builds the struct.
                return Marshal.PtrToStructure<T>(ptr);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// High byte first, as Modbus puts addresses and counts on the wire: 0x603E becomes 60 3E.
        /// </summary>
        private static byte[] BigEndian(ushort value) => [(byte)(value >> 8), (byte)value];

        /// <summary>
        /// Sends a request and returns its whole reply (replyLen bytes, CRC included)
        /// </summary>
        private byte[] Transfer(byte deviceAddr, FuncCode funcCode, byte[] payload, int replyLen, int timeout)
        {
            byte[] request = [deviceAddr, (byte)funcCode, .. payload];
            var crc = CRC16(request);
            // Drops bytes left over from an earlier exchange so they cannot be read as the start
            // of this reply.
            _communication.ClearReadBuffer();
            // The CRC goes low byte first; the request 01 03 00 00 00 01 goes out as 01 03 00 00
            // 00 01 84 0A.
            if (!_communication.Send([.. request, (byte)crc, (byte)(crc >> 8)], timeout))
                throw new ModbusRTUException(ModbusErrorCode.WriteTimeout, $"Sending {funcCode} to device {deviceAddr} failed");

            // an exception reply is 5 bytes long: address, function code | 0x80, exception code, CRC
            var watch = Stopwatch.StartNew();
            var (complete, reply) = _communication.TryReceive(5, timeout);
            // Only a reply that echoes the function code can be longer than 5 bytes. An exception
            // reply is already whole, and a replyLen of 5 or less needs no second read.
            if (complete && reply[1] == (byte)funcCode && reply.Length < replyLen)
            {
                // The second read gets what is left of the single timeout, but at least 1 ms. With
                // timeout 1000 and 990 ms gone it waits 10 ms; with 1005 ms gone it waits 1 ms.
                var (rest, more) = _communication.TryReceive(replyLen - reply.Length, Math.Max(1, timeout - (int)watch.ElapsedMilliseconds));
                (complete, reply) = (rest, [.. reply, .. more]);
            }
            if (!complete)
                throw new ModbusRTUException(ModbusErrorCode.ReadTimeout, $"No whole {funcCode} reply from device {deviceAddr}");
            if (reply[0] != deviceAddr)
                throw new ModbusRTUException(ModbusErrorCode.InvalidDeviceAddress, $"Reply from device {reply[0]} instead of {deviceAddr}");
            // A matching function code means a full replyLen frame. Any other code is checked as a
            // 5-byte frame with its CRC in the last two bytes.
            var length = reply[1] == (byte)funcCode ? replyLen : 5;
            // The received CRC is read little-endian, the same low-byte-first order used when
            // sending.
            if (CRC16(reply.AsSpan(0, length - 2)) != BinaryPrimitives.ReadUInt16LittleEndian(reply.AsSpan(length - 2)))
                throw new ModbusRTUException(ModbusErrorCode.InvalidCRC, $"Invalid CRC in the {funcCode} reply");
            // Reached only after the CRC has passed, so reply[2] is the device's exception code.
            if (reply[1] != (byte)funcCode)
                throw new ModbusRTUException(ModbusErrorCode.UnknowError, $"Device {deviceAddr} answered {funcCode} with exception {reply[2]}");
            return reply;
        }

        /// <summary>
        /// Modbus CRC-16 (polynomial 0xA001, initial value 0xFFFF)
        /// </summary>
        private static ushort CRC16(ReadOnlySpan<byte> data)
        {
            // Each byte is XORed into the low bits and then shifted out bit by bit, folding in
            // 0xA001 whenever a 1 bit drops off. An empty span returns 0xFFFF.
            ushort crc = 0xFFFF;
            foreach (var b in data)
            {
                crc ^= b;
                for (var i = 0; i < 8; i++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        /// <summary>
        /// Disposes the operator once; later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _communication.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
