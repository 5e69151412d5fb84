namespace BaseScopeChart.Model
{
    /// <summary>
    /// 定义语言枚举，为自定义控件提供切换语言的描述
    /// </summary>
    public enum LanguageEnum
    {
        /// <summary>
        /// 汉语
        /// </summary>
        zh_CN,
        /// <summary>
        /// 英语
        /// </summary>
        en_US
    }
}
