using LogView.Logger;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using Motion18E.Services;
using System.Linq;
using System.Runtime.InteropServices;

namespace Motion18E.Services.MotorParams
{
    internal interface IStructureReaderWriter
    {
        /// <summary>
        /// Write specific field in the structure
        /// </summary>
        /// <param name="fieldName">name of field</param>
        /// <param name="index">partical index for array fields</param>
        /// <param name="value">value to write</param>
        void WriteField(string fieldName, int? index, ulong value);
        void EndWrite();
        /// <summary>
        /// Structure Name
        /// </summary>
        public string StructureName { get; }
        /// <summary>
        /// Read raw data from device
        /// </summary>
        /// <param name="buffer">32bit buffer contains device data</param>
        void ReadRawDataTo(byte[] buffer);
    }

    internal abstract class StructureReaderWriterBase<T> : IStructureReaderWriter where T : struct
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create(nameof(StructureReaderWriterBase<T>));
        protected T Structure;

        private bool disposedValue;

        /// <summary>
        /// The structures lie one after another in the device's motor-data image, in the order
        /// Identification, WindingData, MechanicalData, EncoderData, ThermalMotorData, each where the one before ends
        /// </summary>
        public abstract int MemoryOffset { get; }

        public abstract string StructureName { get; }

        protected abstract void OnWriteField(string fieldName, int? index, ulong value);

        public void WriteField(string fieldName, int? index, ulong value) => OnWriteField(fieldName, index, value);

        public virtual void EndWrite()
        {
            object structure = Structure;
            typeof(T).GetField("DataFieldSize").SetValue(structure, (ushort)Marshal.SizeOf<T>());
            Structure = (T)structure;
        }

        public void ReadRawDataTo(byte[] buffer)
        {
            var size = Marshal.SizeOf<T>();
            var ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(Structure, ptr, false);
                Marshal.Copy(ptr, buffer, MemoryOffset, size);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }
    }
}
