/*
 * Contract for a Modbus RTU link: connect and disconnect, read and write holding registers at a
 * device address, and read a fixed-size struct through the encapsulated interface, each call with
 * a timeout that defaults to 1000.
 */
using System;
using System.Collections.ObjectModel;

namespace Motion18E.Services
{
    internal interface IModbusRTU : IDisposable
    {
        bool Connect();
        void Disconnect();
        short[] ReadHoldingRegister(byte deviceAddr, ushort registerAddr, ushort readLen, int timeout = 1000);
        void WriteHoldingRegister(byte deviceAddr, ushort registerAddr, ReadOnlyCollection<byte> data, int timeout = 1000);
        T EncapsulatedInterface<T>(byte deviceAddr, ushort productIdCode, int timeout = 1000) where T : struct;
    }
}
