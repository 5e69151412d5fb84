/*
 * Holds controller ratings. Only DriveRef is public and the class never assigns its fields, so
 * each keeps its default.
 */
namespace Motion18E.Model._18P
{
    public class Controller
    {
        private string driveRef;

        private string name;

        private string description;

        private double? ratedCurrent;

        private double? peakCurrent;

        private double? ratedPower;

        /// <summary>
        /// A double? here, but an int? in both Motor classes.
        /// </summary>
        private double? dcBusVoltage;

        private double? currentScaling;

        private double? pwmFrequency;

        private int? axisCount;

        public string DriveRef => driveRef;
    }
}
