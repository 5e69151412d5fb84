/*
 * Models one motion data set of the 18P drive: a set type, four integer settings A to D with text
 * descriptions, and a transition to a subsequent data set that is decided by up to two conditions
 * joined by a logical operator.
 */
using Prism.Mvvm;

namespace Motion18E.Model._18P
{
    public class DataSet : BindableBase
    {
        private DataSetTypeEnum dataSetType;

        private string settingADescription;

        private string settingBDescription;

        private string settingCDescription;

        private string settingDDescription;

        private int settingA;

        private int settingB;

        private int settingC;

        private int settingD;

        private int transitionMode;

        private int subsequentDataSet;

        private TransitionCondition1Enum transitionCondition1;

        private int transitionValue1;

        private LogicalOperatorEnum logicalOperator;

        /// <summary>
        /// The second condition reuses TransitionCondition1Enum, so both conditions offer the same
        /// four choices.
        /// </summary>
        private TransitionCondition1Enum transitionCondition2;

        private int transitionValue2;

        /// <summary>
        /// The values are explicit, so each type keeps its numeric code even if the members are
        /// reordered.
        /// </summary>
        public enum DataSetTypeEnum
        {
            None = 0,
            MoveAbsolute = 1,
            MovaAdditive = 2,
            ReferenceMovement = 3,
            PositionSetting = 4,
            Repeat = 5,
            MoveRelative = 6,
            MoveVelocity = 7,
            ElectronicGear = 8,
            WriteParameter = 9
        }

        public enum TransitionCondition1Enum
        {
            ContinueWithoutCondition = 0,
            WaitTime = 1,
            StartRequestEdge = 2,
            StartRequestLevel = 3
        }

        public enum LogicalOperatorEnum
        {
            None = 0,
            AND = 1,
            OR = 2
        }
    }
}
