/*
 * Declares the thermal block of the motor data and its reader-writer, the last block in the image
 * after Identification, WindingData, MechanicalData and EncoderData. The reader-writer sets only
 * ThermalConstant by name; every other value keeps its default when marshalled.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Motion18E.Services.MotorParams
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct ThermalMotorData
    {
        public ushort DataFieldIdentification;
        public ushort DataFieldVersion;
        public ushort DataFieldSize;
        /// <summary>
        /// Thermal constant
        /// </summary>
        public ushort ThermalConstant;
        /// <summary>
        /// Maximum temperature
        /// </summary>
        public ushort MaxMotorTemperature;
        /// <summary>
        /// Marshalled as ten inline 4-byte words, 40 bytes in the image; the reader-writer never
        /// fills it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public uint[] TemperatureSensorCharact;
        /// <summary>
        /// thermostatTCS220NE
        /// </summary>
        public ushort TemperatureSensorType;
        /// <summary>
        /// Temperature model C2 Maxton model  
        /// </summary>
        public uint ModelC2;
        public ushort ModelC1;
        public ushort ModelA12;
        public ushort ModelA2;
        public ushort ModelBeta;
        public short ModelDeltaA;
        public short ModelDeltaB;
        public ushort TempThreshold;
    }

    internal class ThermalMotorDataReaderWriter : StructureReaderWriterBase<ThermalMotorData>
    {
        private const string ThermalConstant = "uiThermalConstant";
        /// <summary>
        /// The only key is uiThermalConstant, matched exactly, and its value is cut to 16 bits.
        /// </summary>
        private static readonly Dictionary<string, Action<ThermalMotorDataReaderWriter, ulong>> _fieldWriteMap = new()
        {
            [ThermalConstant] = static (instance, lv) => instance.Structure.ThermalConstant = (ushort)lv,
        };

        /// <summary>
        /// Sum of the four preceding blocks' marshalled sizes, so this block starts exactly where
        /// EncoderData ends.
        /// </summary>
        public override int MemoryOffset => Marshal.SizeOf<Identification>() + Marshal.SizeOf<WindingData>() + Marshal.SizeOf<MechanicalData>() + Marshal.SizeOf<EncoderData>();

        public override string StructureName => nameof(ThermalMotorData);

        protected override void OnWriteField(string fieldName, int? index, ulong value)
        {
            if (_fieldWriteMap.TryGetValue(fieldName, out var write))
                write(this, value);
        }
    }
}
