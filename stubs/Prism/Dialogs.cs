// Stand-ins for Prism's dialog parameters and results (Prism.Wpf), which no registry serves here.
namespace Prism.Services.Dialogs
{
    public enum ButtonResult
    {
        OK,
        Cancel
    }

    public interface IDialogParameters
    {
        /// <summary>The value under the key, or the type's default when the key is missing.</summary>
        T GetValue<T>(string key);
    }

    public class DialogParameters : Dictionary<string, object?>, IDialogParameters
    {
        public T GetValue<T>(string key) => TryGetValue(key, out var value) ? (T)value! : default!;
    }

    public class DialogResult : IDialogResult
    {
        public DialogResult(ButtonResult result, IDialogParameters? parameters = null)
        {
            Result = result;
            Parameters = parameters ?? new DialogParameters();
        }

        public ButtonResult Result { get; }

        public IDialogParameters Parameters { get; }
    }
}
