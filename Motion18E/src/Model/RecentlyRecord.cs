/*
 * Bindable recent-file entry: name, path, description, and creation and modification times kept as
 * strings.
 */
using Prism.Mvvm;

namespace Motion18E.Model
{
    public class RecentlyRecord: BindableBase
    {
        private string fileName;
        private string filePath;
        private string description;
        private string createTime;
        private string modifyTime;
    }
}
