namespace Enums
{
    /// <summary>
    /// Relations of a text field to the compare value.
    /// </summary>
    public enum StringRelationType
    {
        Contains,
        Equal,
    }

    /// <summary>
    /// Relations of an integer or date-time field to the compare value.
    /// </summary>
    public enum NumberRelationType
    {
        Equal,
        Less,
        Greater,
    }

    /// <summary>
    /// Relations of a log-type field to the compare code.
    /// </summary>
    public enum EnumRelationType
    {
        Equal,
        NotEqual,
    }
}
