using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using System.Linq;
using System.Runtime.InteropServices;

namespace Motion18E.Services.MotorParams
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct EncoderData
    {
        public ushort DataFieldIdentification;
        public ushort DataFieldVersion;
        public ushort DataFieldSize;
        /// <summary>
        /// Forbidden / motenc
        /// is positioned at a fixed value
        /// - 0 The movements are executed with motenc and Hall
        /// - 1 The movements executed with motenc, motenc is position at the last operating range, Forbidden
        /// - 2 Motor not equipped with Hall sensors
        /// </summary>
        public ushort Encodertype;
        /// <summary>
        /// Power on Speed
        /// </summary>
        public ushort PowerOnSpeed;
        /// <summary>
        /// Maximum Measured Speed of the encoder
        /// </summary>
        public ushort EncoderMaxSpeed;
        /// <summary>
        /// Maximum Injection Frequency Error of the encoder
        /// </summary>
        public ushort EncoderMaxAcc;
        /// <summary>
        /// The minimum value of the power supply voltage that meets the technical specifications of the product.
        /// The value of the power supply voltage recorded from the moment of selection of the drive and motor until the authorization of the power stage.
        /// </summary>
        public ushort EncoderMinSupply;
        /// <summary>
        /// The maximum value of the power supply voltage that meets the technical specifications of the product and the value of the supply voltage recorded from the moment of selection of the drive and motor until the authorization of the power stage.
        /// </summary>
        public ushort EncoderMaxSupply;
        /// <summary>
        /// motenc Initial angle
        /// </summary>
        public ushort EncoderInitialAngle;
        /// <summary>
        /// motenc Gear ratio
        /// </summary>
        public ushort EncoderRatio;
        /// <summary>
        /// Maximum temperature measured in the motor section at wich the encoder is still functional
        /// </summary>
        public ushort EncoderMaxTemp;
        /// <summary>
        /// the absolute motenc number of turns.
        /// </summary>
        public ushort NumberTurns;
        /// <summary>
        /// motenc Stepsperrevolution
        /// </summary>
        public ushort StepsPerRevolution;
        /// <summary>
        /// motenc Lines per Revolution
        /// </summary>
        public ushort LinesPerRevolution;
        /// <summary>
        /// motenc position limit, upper
        /// motenc position limit, lower
        /// </summary>
        public ushort UpperPosLimit;
        public ushort LowerPosLimit;
        /// <summary>
        /// PeriodLength
        /// </summary>
        public ushort PeriodLength;
        /// <summary>
        /// Absolute from 0 to max motenc steps for 1 turn,  
        /// 65536 motenc has no absolute turn
        /// </summary>
        public uint AbsoluteSteps;
        /// <summary>
        /// Parameter for ENDAT2.2 encoders
        /// </summary>
        public float FilterCoefficientA1;
        /// <summary>
        /// Parameter for ENDAT2.2 encoders
        /// </summary>
        public float FilterCoefficientA2;
        /// <summary>
        /// Motenc temp sensor test
        /// </summary>
        public bool IsTempSensorReadable;
    }
}
