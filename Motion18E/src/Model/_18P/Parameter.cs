/*
 * Holds one 18P parameter row in private fields; the repositories read several of them by field
 * name through reflection and EF.Property, so renaming a field breaks those lookups.
 */
namespace Motion18E.Model._18P
{
    public class Parameter
    {
        private string code;

        private string name;

        private string description;

        private double? minimum;

        private double? maximum;

        private string defaultValue;

        private int? decimals;

        private string unit;

        private int? index;

        private int? subIndex;

        private string accessLevel;

        private string dataType;

        private string group;

        private string version;

        private string remark;

        private int? order;
    }
}
