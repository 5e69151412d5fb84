/*
 * Holds one revision entry as text: version, date and description.
 */
namespace Motion18E.Model._18P
{
    public class Revision
    {
        private string version;

        private string date;

        private string description;
    }
}
