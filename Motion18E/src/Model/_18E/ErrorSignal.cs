/*
 * Error signal entry: drive reference, nullable category, name and symbol.
 */
namespace Motion18E.Model._18E
{
    public class ErrorSignal
    {
        private string driveReference;
        private int? category;
        private string name;
        private string symbol; //符号
    }
}
