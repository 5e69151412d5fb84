/*
 * Describes one 18P scope signal with its scale, unit, bit length, logical address and fraction,
 * plus nullable integer flags isChannel and isTrigger and a sort order.
 */
namespace Motion18E.Model._18P
{
    public class ChannelAndTrigger
    {
        private string code;

        private string longLabel;

        private double? scale;

        private string unit;

        private int? bitLength;

        private int? logicalAddress;

        private int? fraction;

        private string channelType;

        private string description;

        private int? isChannel;

        private int? isTrigger;

        private int? sortOrder;
    }
}
