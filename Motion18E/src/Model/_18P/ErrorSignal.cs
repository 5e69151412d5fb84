/*
 * Holds one error bit: a code, a nullable bit number, a name and a description.
 */
namespace Motion18E.Model._18P
{
    public class ErrorSignal
    {
        private string code;

        private int? bit;

        private string name;

        private string description;
    }
}
