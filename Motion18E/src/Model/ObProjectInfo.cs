/*
 * Bindable project header: device type, app version, description, format and a BSON data object.
 */
using Prism.Mvvm;

namespace Motion18E.Model
{
    public class ObProjectInfo : BindableBase
    {
        private string deviceType;
        private string appVersion;
        private string description;
        private string format;
        private object bsonData;
    }
}
