/*
 * Holds one localized text: a key, a language and the text for that key in that language.
 */
namespace Motion18E.Model._18P
{
    public class Localization
    {
        private string key;

        private string language;

        private string text;
    }
}
