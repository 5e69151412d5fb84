/*
 * Language choices: English = 0 and Chinese = 1.
 */
namespace Motion18E.Model
{
    public enum Language
    {
        English,
        Chinese
    }
}
