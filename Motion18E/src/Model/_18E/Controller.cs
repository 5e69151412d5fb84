/*
 * Holds controller ratings. Only DriveReference is public and the class never assigns its fields,
 * so the nullable numbers and the strings stay null.
 */
namespace Motion18E.Model._18E
{
    public class Controller
    {
        private string driveReference;
        private string driveName;
        private string category;
        private double? nominalOutputCurrent;
        private double? nominalLineCurrent;
        private int? supply50;
        private int? supply60;
        private int? npISource;
        private string killType;

        public string DriveReference => driveReference;
    }
}
