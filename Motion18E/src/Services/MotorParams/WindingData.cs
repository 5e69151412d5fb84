/*
 * Declares the electrical winding block of the motor data and the reader-writer that fills it from
 * named device fields. Scalar names go through one setter table and the saturation table's indexed
 * entries through another, and each value is truncated to its field's width. The block sits right
 * after Identification, and its marshalled size decides where MechanicalData starts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Motion18E.Services.MotorParams
{
    /// <summary>
    /// Laid out as 19 ushorts (bytes 0 to 37), the 5-entry table at 38, OptimalPWMFrequency at 48
    /// and the bool at 50. One padding byte follows, EMKConstant sits at 52 and PolePairPitch at
    /// 56, and trailing padding brings the size to 60.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal  struct WindingData
    {
        public ushort DataFieldIdentification;
        public ushort DataFieldVersion;
        public ushort DataFieldSize;
        /// <summary>
        /// Nominal speed
        /// </summary>
        public ushort NomSpeed;
        /// <summary>
        /// Nominal phase voltage
        /// </summary>
        public ushort NomPhaseVoltage;
        /// <summary>
        /// Current limit set the current limit in current mod   
        /// Peak current iTherMax = 1.5*iperm
        /// </summary>
        public ushort PeakCurrent;
        /// <summary>
        /// Nominal motor current = indicate the rms value of max permanent current
        /// </summary>
        public ushort NomCurrent;
        /// <summary>
        /// Continuous stall current[A]
        /// </summary>
        public ushort ContStallCurrent;
        /// <summary>
        /// Insulation system voltage
        /// </summary>
        public ushort InsulationSystemVoltage;
        /// <summary>
        /// Polpaar number,Pole Pair
        /// </summary>
        public ushort PolePair;
        /// <summary>
        /// Continuous stall torque (altitude 0 m) 
        /// </summary>
        public ushort ContStallTorque;
        /// <summary>
        /// Peak torque
        /// </summary>
        public ushort PeakTorque;
        /// <summary>
        /// These three fields, Reserved and PolePairPitch have no entry in the field table and stay
        /// zero in the image.
        /// </summary>
        public ushort TrefContStallTorque;
        public ushort TrefPeakTorque;
        public ushort TmagConstant;
        public ushort Reserved;
        /// <summary>
        /// Phase resistance
        /// </summary>
        public ushort PhaseResistance;
        /// <summary>
        /// Phase q inductance
        /// </summary>
        public ushort QuadraturePhaseInductance;
        /// <summary>
        /// Phase d inductance
        /// </summary>
        public ushort DirectPhaseInductance;
        /// <summary>
        /// Saturation table
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public ushort[] SaturationTable;
        public ushort OptimalPWMFrequency;

        /// <summary>
        /// Marshalled as one byte; EMKConstant after it needs a 4-byte boundary, which leaves one
        /// padding byte.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public bool RotatingFieldDirection;
        /// <summary>
        /// Emk constant
        /// </summary>
        public uint EMKConstant;
        public ushort PolePairPitch;
    }

    internal class WindingDataReaderWriter : StructureReaderWriterBase<WindingData>
    {
        /// <summary>
        /// These keys must match incoming names exactly, case included, because the dictionaries
        /// use the default ordinal string comparer.
        /// </summary>
        private const string RotatingFieldDirection = "bRotatingFieldDirection";
        private const string PolePair = "uiPolePair";
        private const string NomSpeed = "uiNomSpeed";
        private const string NomCurrent = "uiNomCurrent";
        private const string PeakCurrent = "uiPeakCurrent";
        private const string ContStallCurrent = "uiContStallCurrent";
        private const string NomPhaseVoltage = "uiNomPhaseVoltage";
        private const string InsulationSystemVoltage = "uiInsulationSystemVoltage";
        private const string EMK_Constant = "ulEMK_Constant";
        private const string ContStallTorque = "uiContStallTorque";
        private const string PeakTorque = "uiPeakTorque";
        private const string PhaseResistance = "uiPhaseResistance";
        private const string QuadraturePhaseInductance = "uiQuadraturePhaseInductance";
        private const string DirectPhaseInductance = "uiDirectPhaseInductance";
        private const string OptimalPWM_Freq = "uiOptimalPWM_Freq";
        private const string SaturationTable = "auiSaturationTable";

        /// <summary>
        /// RotatingFieldDirection becomes true only for value 1; 0, 2 or any other value store
        /// false. ulEMK_Constant keeps the value's low 32 bits and every other entry the low 16.
        /// </summary>
        private static readonly Dictionary<string, Action<WindingDataReaderWriter, ulong>> _fieldWriteMap = new()
        {
            [RotatingFieldDirection] = static (instance, lv) => instance.Structure.RotatingFieldDirection = lv == 1,
            [PolePair] = static (instance, lv) => instance.Structure.PolePair = (ushort)lv,
            [NomSpeed] = static (instance, lv) => instance.Structure.NomSpeed = (ushort)lv,
            [NomCurrent] = static (instance, lv) => instance.Structure.NomCurrent = (ushort)lv,
            [PeakCurrent] = static (instance, lv) => instance.Structure.PeakCurrent = (ushort)lv,
            [ContStallCurrent] = static (instance, lv) => instance.Structure.ContStallCurrent = (ushort)lv,
            [NomPhaseVoltage] = static (instance, lv) => instance.Structure.NomPhaseVoltage = (ushort)lv,
            [InsulationSystemVoltage] = static (instance, lv) => instance.Structure.InsulationSystemVoltage = (ushort)lv,
            [EMK_Constant] = static (instance, lv) => instance.Structure.EMKConstant = (uint)lv,
            [ContStallTorque] = static (instance, lv) => instance.Structure.ContStallTorque = (ushort)lv,
            [PeakTorque] = static (instance, lv) => instance.Structure.PeakTorque = (ushort)lv,
            [PhaseResistance] = static (instance, lv) => instance.Structure.PhaseResistance = (ushort)lv,
            [QuadraturePhaseInductance] = static (instance, lv) => instance.Structure.QuadraturePhaseInductance = (ushort)lv,
            [DirectPhaseInductance] = static (instance, lv) => instance.Structure.DirectPhaseInductance = (ushort)lv,
            [OptimalPWM_Freq] = static (instance, lv) => instance.Structure.OptimalPWMFrequency = (ushort)lv,
        };

        /// <summary>
        /// The 5-entry table is created on the first indexed write, because a default struct holds
        /// null there. An index outside 0 to 4 throws IndexOutOfRangeException.
        /// </summary>
        private static readonly Dictionary<string, Action<WindingDataReaderWriter, int, ulong>> _arrayFieldWriteMap = new()
        {
            [SaturationTable] = static (instance, index, lv) => (instance.Structure.SaturationTable ??= new ushort[5])[index] = (ushort)lv,
        };

        /// <summary>
        /// Identification sits at offset 0, so this block starts at Identification's marshalled
        /// size.
        /// </summary>
        public override int MemoryOffset => Marshal.SizeOf<Identification>();

        public override string StructureName => nameof(WindingData);

        /// <summary>
        /// An indexed write whose name is not an array field falls through to the scalar table,
        /// which applies the value and ignores the index; an unknown name is dropped.
        /// </summary>
        protected override void OnWriteField(string fieldName, int? index, ulong value)
        {
            if (index is int i && _arrayFieldWriteMap.TryGetValue(fieldName, out var writeArray))
                writeArray(this, i, value);
            else if (_fieldWriteMap.TryGetValue(fieldName, out var write))
                write(this, value);
        }
    }
}
