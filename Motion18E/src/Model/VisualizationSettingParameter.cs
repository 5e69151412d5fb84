/*
 * Adds a selection flag and a bit length to ParameterList.
 */
namespace Motion18E.Model
{
    public class VisualizationSettingParameter:ParameterList
    {
        private bool isSelect;
        private string bitLength;
    }
}
