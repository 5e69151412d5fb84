/*
 * Declares the mechanical block of the motor data and the reader-writer that fills it. The struct
 * is marshalled sequentially with 4-byte packing, so its field order and types fix where each
 * value lands in the byte image. MechanicalDataReaderWriter maps four named device fields onto the
 * struct and places it directly after Identification and WindingData.
 */
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Motion18E.Services.MotorParams
{
    /// <summary>
    /// With Pack = 4, MotorInertia sits at offset 8 with no padding before it, the U1 bool at 16 is
    /// followed by one padding byte, and BrakeMinVoltage starts at 18. Marshal.SizeOf gives 28
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct MechanicalData
    {
        /// <summary>
        /// DataFieldSize is not in the field table; the base EndWrite sets it to the struct's
        /// marshalled size.
        /// </summary>
        public ushort DataFieldIdentification;
        public ushort DataFieldVersion;
        public ushort DataFieldSize;
        /// <summary>
        /// Nominal mechanical speed
        /// </summary>
        public ushort MaxSpeed;
        /// <summary>
        /// Motor shaft inertia
        /// </summary>
        public uint MotorInertia;
        /// <summary>
        /// Brake holding voltage
        /// </summary>
        public ushort BrakeHoldVoltage;
        /// <summary>
        /// Brake overexcitation time
        /// </summary>
        public ushort BrakeOverexcitationTime;
        /// <summary>
        /// Brake available or not
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public bool IsBrakeAvailable;
        /// <summary>
        /// Low brake management
        /// </summary>
        public ushort BrakeMinVoltage;
        /// <summary>
        /// High brake management
        /// </summary>
        public ushort BrakeMaxVoltage;
        /// <summary>
        /// Brake Nominal current
        /// </summary>
        public ushort BrakeNomCurrent;
        /// <summary>
        /// Brake coupling time
        /// </summary>
        public ushort BrakeCouplingTime;
        /// <summary>
        /// Brake disconnetcting time
        /// </summary>
        public ushort BrakeDisconnectingTime;
    }

    internal class MechanicalDataReaderWriter : StructureReaderWriterBase<MechanicalData>
    {
        private const string MaxSpeed = "uiMaxSpeed";
        private const string MotorInertia = "ulMotorInertia";
        private const string BrakeCouplingTime = "uiBrakeCouplingTime";
        private const string BrakeDisconnectingTime = "uiBrakeDisconnectingTime";
        /// <summary>
        /// Keys must match incoming names exactly, case included. ulMotorInertia keeps the value's
        /// low 32 bits and the other fields keep the low 16.
        /// </summary>
        private static readonly Dictionary<string, Action<MechanicalDataReaderWriter, ulong>> _fieldWriteMap = new()
        {
            [MaxSpeed] = static (instance, lv) => instance.Structure.MaxSpeed = (ushort)lv,
            [MotorInertia] = static (instance, lv) => instance.Structure.MotorInertia = (uint)lv,
            [BrakeCouplingTime] = static (instance, lv) => instance.Structure.BrakeCouplingTime = (ushort)lv,
            [BrakeDisconnectingTime] = static (instance, lv) => instance.Structure.BrakeDisconnectingTime = (ushort)lv,
        };

        /// <summary>
        /// Identification and WindingData come first, so a change to either struct's layout moves
        /// this block.
        /// </summary>
        public override int MemoryOffset => Marshal.SizeOf<Identification>() + Marshal.SizeOf<WindingData>();

        public override string StructureName => nameof(MechanicalData);

        /// <summary>
        /// A name not in the table is dropped, and the index is ignored because no field here is an
        /// array.
        /// </summary>
        protected override void OnWriteField(string fieldName, int? index, ulong value)
        {
            if (_fieldWriteMap.TryGetValue(fieldName, out var write))
                write(this, value);
        }
    }
}
