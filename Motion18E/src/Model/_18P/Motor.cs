/*
 * Holds a motor's rating, encoder and control-loop values. Only MotorRef is public and the class
 * never assigns a field, so each stays at its default.
 */
namespace Motion18E.Model._18P
{
    public class Motor
    {
        private string motorRef;

        private double? ratedPower;

        private int? polePairs;

        private int? ratedSpeed;

        private int? maxSpeed;

        private double? ratedCurrent;

        private double? peakCurrent;

        private double? ratedTorque;

        private double? peakTorque;

        private double? torqueConstant;

        private string motorType;

        private string encoderType;

        private string brakeType;

        private int? encoderResolution;

        private int? encoderOffset;

        /// <summary>
        /// Unlike in the _18E Motor, no thermalTimeConstant comes before this field.
        /// </summary>
        private double? rotorInertia;

        private int? currentLoopGain;

        private int? currentLoopIntegralTime;

        private int? speedLoopGain;

        private int? speedLoopIntegralTime;

        private int? positionLoopGain;

        private int? speedFilterTime;

        private double? phaseResistance;

        private int? phaseInductance;

        private int? overloadTime;

        private int? maxTemperature;

        private int? warningTemperature;

        private int? temperatureSensorType;

        private int? brakeDelay;

        private double? voltageConstant;

        private int? dcBusVoltage;

        private int? ratedVoltage;

        private int? maxAcceleration;

        /// <summary>
        /// The last field here, while the _18E Motor goes on with stop, homing, limit, window and
        /// gear values that this class lacks.
        /// </summary>
        private int? maxDeceleration;

        public string MotorRef => motorRef;
    }
}
