namespace BaseScopeChart.Model
{
    public enum TimeUnit
    {
        s,  //秒
        ms, //毫秒
        us, //微秒
        Auto //自动
    }
}
