namespace Drive310L.Model
{
    /// <summary>
    /// 读写参数Setup数据
    /// </summary>
    public class WriteOrRead
    {
    }
}
