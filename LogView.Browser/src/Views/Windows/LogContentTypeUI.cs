/*
 * Lists the content types a log can be shown as, each labelled by a localized resource display
 * name.
 */
using LogView.Browser.Properties;
using System.ComponentModel.DataAnnotations;

namespace LogView.Browser.Views.Windows
{
    public enum LogContentTypeUI
    {
        [Display(Name = "LogContentType_Common", ResourceType = typeof(Resources))]
        Common,
        [Display(Name = "LogContentType_Obfuscation", ResourceType = typeof(Resources))]
        Obfuscation
    }
}
