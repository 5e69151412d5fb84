using System;
using System.Collections.Generic;

namespace Motion18E.Services.MotorParams
{
    internal class EncoderDataReaderWriter : StructureReaderWriterBase<EncoderData>
    {
        private const string EncoderRatio = "uiEncoderRatio";
        private const string EncoderInitalAngle = "uiEncoderInitalAngle";
        private const string Encodertype = "uiEncodertype";
        private const string NumberTurns = "uiNumberTurns";
        private const string LinesPerRevolution = "uiLinesPerRevolution";
        private static readonly Dictionary<string, Action<EncoderDataReaderWriter, ulong>> _fieldWriteMap = new()
        {
        };
    }
}
