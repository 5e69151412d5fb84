using System.Windows.Controls;

namespace Motion18E.Model
{
    public partial class NumberValidationRule:ValidationRule
    {
        private string message;
        private double upperLimit=0;
        private double lowerLimit=0;
    }
}
