/*
 * Channel and trigger entry: drive reference, logical address, long label, data type and code,
 * with nullable integers for limits, default, unity, fraction and active conditions while running.
 */
namespace Motion18E.Model._18E
{
    public class ChannelAndTrigger
    {
        private string driveReference;
        private int? limitLowerValue;
        private string logicalAddress;
        private int? limitMaxValue;
        private int? defaultValue;
        private int? limitMinValue;

        private string longLabel;
        private string dataType;
        private int? unity;
        private int? fraction;
        private int? activeConditionsWhileRunning;

        private string code;

    }
}
