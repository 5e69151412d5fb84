/*
 * Declares a two-value device enum and the code-behind state of two WPF user controls, View18E and
 * View18P. Each control holds matching fields: a logger, a closing flag, two storyboards, and
 * nullable dialog-host and data-grid references. View18P adds one nullable string.
 */
using LogView.Logger;
using Motion18E.ViewModels;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Motion18E.Views;

public enum DeviceType
{
    /// <summary>
    /// The leading underscore is needed because a C# identifier cannot begin with a digit.
    /// </summary>
    _18E,
    _18P
}
/// <summary>
/// View18E.xaml 的交互逻辑
/// </summary>
public partial class View18E : UserControl
{
    /// <summary>
    /// Static, so one logger tagged with View18E's type is shared by every instance of this
    /// control.
    /// </summary>
    private static readonly ICommonLogger _logger = new CommonLogger(typeof(View18E));
    private bool isInClosing;

    private Storyboard easyTuningStartStory, comfortTuningStartStory;
    #region 变量
    private MaterialDesignThemes.Wpf.DialogHost? visualizationDialog;
    private MaterialDesignThemes.Wpf.DialogHost? visualizationSettingDialog;
    private DataGrid? visualizationDG;
    private DataGrid? visualizationSettingDG;
    #endregion

}

/// <summary>
/// View18P.xaml 的交互逻辑
/// </summary>
public partial class View18P : UserControl
{
    private bool isInClosing;
    /// <summary>
    /// Static, so one logger tagged with View18P's type is shared by every instance of this
    /// control.
    /// </summary>
    private static readonly ICommonLogger _logger = new CommonLogger(typeof(View18P));
    private Storyboard easyTuningStartStory, comfortTuningStartStory;
    #region 变量
    private MaterialDesignThemes.Wpf.DialogHost? visualizationDialog;
    private MaterialDesignThemes.Wpf.DialogHost? visualizationSettingDialog;
    private DataGrid? visualizationDG;
    private DataGrid? visualizationSettingDG;
    private string? currentEditValue;

    #endregion
}
