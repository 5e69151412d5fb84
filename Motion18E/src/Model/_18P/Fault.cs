/*
 * Holds one 18P fault entry as private text fields: code, name, description, cause, remedy,
 * reaction, acknowledgement, category and remark.
 */
namespace Motion18E.Model._18P
{
    public class Fault
    {
        private string code;

        private string name;

        private string description;

        private string cause;

        private string remedy;

        private string reaction;

        private string acknowledgement;

        private string category;

        private string remark;
    }
}
