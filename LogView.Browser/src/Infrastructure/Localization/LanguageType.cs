namespace LogView.Browser.Infrastructure.Localization
{
    /// <summary>
    /// Languages of the log's language strings; the name goes into the export file name.
    /// </summary>
    public enum LanguageType
    {
        En,
    }
}
