namespace Drive310L.Model
{
    /// <summary>
    /// 功能参数
    /// </summary>
    public class ParameterInfo
    {
    }
}
