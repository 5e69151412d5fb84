/*
 * WPF validation rule that accepts a number only when it lies inclusively between LowerLimit and
 * UpperLimit.
 */
using System.Globalization;
using System.Windows.Controls;

namespace Motion18E.Model
{
    public partial class NumberValidationRule:ValidationRule
    {
        private string message;
        /// <summary>
        /// Both limits default to 0, so unless they are set only zero passes.
        /// </summary>
        private double upperLimit=0;
        private double lowerLimit=0;

        public string Message { get => message; set => message = value; }
        public double UpperLimit { get => upperLimit; set => upperLimit = value; }
        public double LowerLimit { get => lowerLimit; set => lowerLimit = value; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Float style allows a sign, a decimal point and an exponent but no thousands
            // separator. With limits 1 and 10, "1e1" passes and "10.5" fails, and NaN fails every
            // comparison.
            if (double.TryParse(Convert.ToString(value, cultureInfo), NumberStyles.Float, cultureInfo, out double number)
                && number >= lowerLimit && number <= upperLimit)
                return ValidationResult.ValidResult;
            // Failure shows Message, which is null when it was never set.
            return new ValidationResult(false, message);
        }
    }
}
