/*
 * Holds one parameter row of an upgrade version in private fields, with its range, limits, factor,
 * data type, access level, group and change type.
 */
namespace Motion18E.Model._18P
{
    public class UpgradeVersionParameter
    {
        /// <summary>
        /// Read by the name "version" both to list the versions and to key
        /// GetUpgradeVersionParametersDic.
        /// </summary>
        private string version;

        private int? index;

        private string code;

        private string name;

        private string description;

        private double? minimum;

        private double? maximum;

        private string defaultValue;

        private double? factor;

        private string unit;

        private double? lowerLimit;

        private double? upperLimit;

        private string dataType;

        private string accessLevel;

        private string group;

        private string changeType;

        private string remark;
    }
}
