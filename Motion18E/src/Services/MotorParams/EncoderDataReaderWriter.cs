/*
 * Fills an EncoderData structure from named device fields for the motor-data image. WriteField
 * looks the name up in a table of setters and ignores names the table does not hold. The base
 * class later writes the struct at the offset right after Identification, WindingData and
 * MechanicalData.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Motion18E.Services.MotorParams
{
    internal class EncoderDataReaderWriter : StructureReaderWriterBase<EncoderData>
    {
        private const string EncoderRatio = "uiEncoderRatio";
        private const string EncoderInitialAngle = "uiEncoderInitalAngle";
        private const string Encodertype = "uiEncodertype";
        private const string NumberTurns = "uiNumberTurns";
        private const string LinesPerRevolution = "uiLinesPerRevolution";
        /// <summary>
        /// Only these five fields are set by name; every other EncoderData field keeps its default.
        /// Values are cut to 16 bits, so 0x10005 stores 5.
        /// </summary>
        private static readonly Dictionary<string, Action<EncoderDataReaderWriter, ulong>> _fieldWriteMap = new()
        {
            [EncoderRatio] = static (instance, lv) => instance.Structure.EncoderRatio = (ushort)lv,
            [EncoderInitialAngle] = static (instance, lv) => instance.Structure.EncoderInitialAngle = (ushort)lv,
            [Encodertype] = static (instance, lv) => instance.Structure.Encodertype = (ushort)lv,
            [NumberTurns] = static (instance, lv) => instance.Structure.NumberTurns = (ushort)lv,
            [LinesPerRevolution] = static (instance, lv) => instance.Structure.LinesPerRevolution = (ushort)lv,
        };

        /// <summary>
        /// Sum of the three preceding blocks' marshalled sizes, so a layout change in any of them
        /// moves this block.
        /// </summary>
        public override int MemoryOffset => Marshal.SizeOf<Identification>() + Marshal.SizeOf<WindingData>() + Marshal.SizeOf<MechanicalData>();

        public override string StructureName => nameof(EncoderData);

        protected override void OnWriteField(string fieldName, int? index, ulong value)
        {
            if (_fieldWriteMap.TryGetValue(fieldName, out var write))
                write(this, value);
        }
    }
}
