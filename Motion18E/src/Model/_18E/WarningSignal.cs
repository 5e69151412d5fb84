/*
 * Holds one warning bit: a code, a nullable bit number, a name and a description.
 */
namespace Motion18E.Model._18E
{
    public class WarningSignal
    {
        private string code;

        private int? bit;

        private string name;

        private string description;
    }
}
