/*
 * Loads a log file, keeps every parsed entry, and shows only the entries that pass the log-type
 * gate and the user's filters. LoadFileCommand calls LoadFile, which parses on a background
 * continuation and then hands the entries to _allLogItems and FilterDisplayItems on the UI thread.
 * FilterDisplayItems builds the result, and LoadDisplayItems merges it into DisplayLogItems step
 * by step. _loadVersion and _mergeVersion are shared counters that let newer work discard older
 * reads and merges. Filters come from the add commands or the super filters window, and any change
 * to a filter reruns FilterDisplayItems.
 */
using Enums;
using LogItemParser;
using LogView.Browser.Infrastructure.Localization;
using LogView.Browser.ViewModels.Displays;
using LogView.Browser.ViewModels.LogFilters;
using Microsoft.Win32;
using Prism.Commands;
using Prism.Events;
using Prism.Ioc;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Input;
using LogView.Browser.Properties;
using LogView.Browser.Views.Windows;
using LogView.Browser.Controls;

namespace LogView.Browser.ViewModels.Windows
{
    public partial class MainWindowViewModel : ViewModelBase
    {
        #region Constants ================================================
        /// <summary>
        /// On load, a path ending in this extension (any letter case) is parsed with
        /// LogItem.ParseFromString. Both export commands save with this extension.
        /// </summary>
        private const string SLOG_EXT = ".slog";
        #endregion


        #region Fields ===================================================

        /// <summary>
        /// Resolves new filter view models, and is passed on to the super filters window so it can
        /// do the same.
        /// </summary>
        private readonly IContainerProvider _container;
        /// <summary>
        /// Working filter list that FilterDisplayItems reads. It is not readonly because
        /// ShowSuperFiltersSettingCommand swaps in a new list.
        /// </summary>
        private List<LogFilterBaseViewModel> _logFilters;
        /// <summary>
        /// Every entry of the loaded file, unfiltered. DisplayLogItems is always derived from this
        /// list and never edited back into it.
        /// </summary>
        private readonly List<LogItem> _allLogItems;
        private ObservableCollection<LogItem> _displayLogItems;
        private bool _canExportDisplayItems;
        private bool _canExportSelectedItems;
        private IList? _selectedLogItems;
        private bool _isFileLoaded;
        private bool _isLoadingFile;
        /// <summary>
        /// Goes into the default file name offered by the language-string export.
        /// </summary>
        private LanguageType _languageType = LanguageType.En;
        private string _logFilePath;
        /// <summary>
        /// While false, only entries whose LogType is in _userLogTypes can be shown. LoadFile and
        /// ClearDisplayItemsCommand both reset it to false.
        /// </summary>
        private bool _nonUserInfoVisible = false;
        /// <summary>
        /// Incremented by each LoadFile; a parse continuation whose captured copy no longer matches
        /// drops its items.
        /// </summary>
        private int _loadVersion;
        /// <summary>
        /// Incremented by each merge and each load; a running LoadDisplayItems stops at its next
        /// step once its captured value differs.
        /// </summary>
        private int _mergeVersion;

        /// <summary>
        /// Each command is created on first access through ??= and the same instance is returned
        /// afterwards.
        /// </summary>
        private ICommand? _loadFileCommand;
        private ICommand? _exportSelectedCommand;
        private ICommand? _exportDisplayedCommand;
        private ICommand? _addStringCompareFilter;
        private ICommand? _addIntegerNumberCompareFilter;
        private ICommand? _addDateTimeCompareFilter;
        private ICommand? _addEnumCompareFilter;
        private ICommand? _removeSelectedFilterCommand;
        private ICommand? _clearDisplayItemsCommand;
        private ICommand? _exportCurrentLanguageStringInfoCommand;
        private ICommand? _showLogDetailsCommand;
        private ICommand? _showLogSettingCommand;
        private ICommand? _showSuperFiltersSettingCommand;

        #endregion


        #region Constructors ==============================================

        public MainWindowViewModel(IContainerProvider container)
        {
            _container = container;
            _logFilters = new List<LogFilterBaseViewModel>();
            _allLogItems = new List<LogItem>();
            _displayLogItems = new ObservableCollection<LogItem>();
            _logFilePath = string.Empty;
            SuperUserMachineNames = new HashSet<string>();
            // Every add, remove or clear on this collection recomputes CanExportDisplayItems from
            // its count.
            _displayLogItems.CollectionChanged += (s, e) => CanExportDisplayItems = _displayLogItems.Count > 0;
        }

        #endregion


        #region Properties ================================================

        /// <summary>
        /// Bound list that LoadDisplayItems changes item by item, so its instance stays the same
        /// across filtering.
        /// </summary>
        public ObservableCollection<LogItem> DisplayLogItems
        {
            get => _displayLogItems;
            set => SetProperty(ref _displayLogItems, value);
        }

        /// <summary>
        /// LoadFile sets this to true. It is cleared by the newest merge or by the fault handler.
        /// </summary>
        public bool IsLoadingFile
        {
            get => _isLoadingFile;
            set => SetProperty(ref _isLoadingFile, value);
        }

        /// <summary>
        /// True once a file has been read, until the list is cleared; the language-string export
        /// waits for it.
        /// </summary>
        public bool IsFileLoaded
        {
            get => _isFileLoaded;
            private set => SetProperty(ref _isFileLoaded, value);
        }

        /// <summary>
        /// True while the list shows entries; the displayed export waits for it.
        /// </summary>
        public bool CanExportDisplayItems
        {
            get => _canExportDisplayItems;
            private set => SetProperty(ref _canExportDisplayItems, value);
        }

        /// <summary>
        /// True while entries are selected; the selected export waits for it.
        /// </summary>
        public bool CanExportSelectedItems
        {
            get => _canExportSelectedItems;
            private set => SetProperty(ref _canExportSelectedItems, value);
        }

        /// <summary>
        /// The entries selected in the view, which the view sets when its selection changes.
        /// </summary>
        public IList? SelectedLogItems
        {
            get => _selectedLogItems;
            set
            {
                _selectedLogItems = value;
                CanExportSelectedItems = value is { Count: > 0 };
            }
        }

        /// <summary>
        /// Path of the loaded file, which the view hands to ExportCurrentLanguageStringInfoCommand.
        /// </summary>
        public string LogFilePath
        {
            get => _logFilePath;
            private set => SetProperty(ref _logFilePath, value);
        }

        /// <summary>
        /// The filters as the view lists them; FilterDisplayItems renews the list when it changed.
        /// </summary>
        public IReadOnlyList<LogFilterBaseViewModel> LogFilters { get; private set; } = new LogFilterBaseViewModel[0];

        #endregion


        #region File Load Functions ===============================================

        /// <summary>
        /// Resets all loaded state, then parses on a continuation after a 20 ms delay, so the file
        /// is read off the UI thread. IsLoadingFile stays true until LoadDisplayItems finishes
        /// merging, or until a file that cannot be read is reported.
        /// </summary>
        private void LoadFile(string path)
        {
            IsLoadingFile = true;
            // Emptied right away, before the background read, so the view does not show the old
            // file while the new one parses.
            DisplayLogItems.Clear();
            _allLogItems.Clear();
            _nonUserInfoVisible = false;
            // Going through the setter also turns CanExportSelectedItems off.
            SelectedLogItems = null;
            // Ends a read or merge of the previous file, so its items do not come back.
            var loadVersion = ++_loadVersion;
            _mergeVersion++;

            // The first continuation runs when the delay ends. The second runs only if the first
            // throws, for example on an unreadable path; in that case _allLogItems stays empty.
            Task.Delay(TimeSpan.FromMilliseconds(20)).ContinueWith(
               t =>
               {
                   var items = new List<LogItem>();
                   // ToLower makes the check case-insensitive, so "a.SLOG" takes this branch too.
                   // Both branches read the whole file at once and skip blank or whitespace-only
                   // lines.
                   if (path.ToLower().EndsWith(SLOG_EXT))
                   {
                       var lines = File.ReadAllLines(path);
                       foreach (var line in lines)
                       {
                           if ((line == null) || (line.Trim().Length <= 0))
                               continue;

                           items.Add(LogItem.ParseFromString(line));
                       }
                   }
                   else
                   {
                       // A single parser instance handles every line of the file.
                       var parser = new LogViewItemParser();
                       var lines = File.ReadAllLines(path);
                       foreach (var line in lines)
                       {
                           if ((line == null) || (line.Trim().Length <= 0))
                               continue;

                           items.Add(parser.ParseText(line));
                       }

                       // Entries from non-.slog files end up in reverse line order: lines A, B, C
                       // become C, B, A. Entries from .slog files keep file order.
                       items.Reverse();
                   }

                   // The items join the list and are filtered on the UI thread, not on this
                   // background thread, unless another file was opened meanwhile.
                   App.Current.Dispatcher.Invoke(() =>
                   {
                       if (loadVersion != _loadVersion)
                           return;
                       _allLogItems.AddRange(items);
                       IsFileLoaded = true;
                       this.FilterDisplayItems();
                   });
               }
             ).ContinueWith(
               t => App.Current.Dispatcher.Invoke(() =>
               {
                   IsLoadingFile = false;
                   // The Exception property is set because this continuation runs only on fault.
                   // GetBaseException unwraps the AggregateException, so the message shown is the
                   // innermost error's.
                   MessageBox.Show(t.Exception!.GetBaseException().Message, Resources.Dialog_Load_Log_File_Title);
               }),
               TaskContinuationOptions.OnlyOnFaulted);
        }

        #endregion


        #region Functions =================================================

        /// <summary>
        /// Runs through Dispatcher.Invoke so that filter and collection changes happen on the UI
        /// thread. The order is: sync the view's filter list, apply the log-type gate, keep entries
        /// that all include filters match, then drop entries that any exclude filter matches.
        /// </summary>
        private void FilterDisplayItems()
        {
            App.Current.Dispatcher.Invoke(new Action(() =>
            {
                // A changed filter list is handed to the view, and editing a filter applies it.
                if (!_logFilters.SequenceEqual(LogFilters))
                {
                    LogFilters = _logFilters.ToArray();
                    RaisePropertyChanged(nameof(LogFilters));
                    foreach (var filter in LogFilters)
                    {
                        // Removing before adding leaves each kept filter with exactly one handler,
                        // even when this block runs again for the same filter.
                        filter.PropertyChanged -= this.OnLogFilterChanged;
                        filter.PropertyChanged += this.OnLogFilterChanged;
                    }
                }

                IEnumerable<LogItem> result;
                if (_nonUserInfoVisible)
                    result = _allLogItems;
                else result = this._allLogItems.Where(a => _userLogTypes.Contains(a.LogType));

                // With no include filters, All returns true for every entry, so nothing is dropped
                // at this step.
                result = result.Where(a => _logFilters.Where(a => a.IsInclude).All(f => f.Evaluate(a)));
                // An entry matching any exclude filter is dropped. For example, with include A and
                // exclude B, an entry matching both A and B is removed.
                result = result.Where(a => !_logFilters.Where(a => !a.IsInclude).Any(f => f.Evaluate(a)));

                // ToList runs the filters once, so the Contains checks in LoadDisplayItems do not
                // run them again.
                this.LoadDisplayItems(result.ToList());
            }));
        }

        /// <summary>
        /// Any property change on any filter reruns the whole filtering from _allLogItems.
        /// </summary>
        private void OnLogFilterChanged(object? sender, PropertyChangedEventArgs e) => this.FilterDisplayItems();

        /// <summary>
        /// Merges into DisplayLogItems instead of replacing it. Missing items are added, then items
        /// no longer in the list are removed, so existing instances and their UI state stay. Both
        /// passes use Contains, so each one costs about current count times new count comparisons.
        /// A newer merge or a newly opened file ends it at its next step.
        /// </summary>
        private void LoadDisplayItems(IList<LogItem> items)
        {
            // The lambda is async, so Invoke returns at its first await and does not wait for the
            // merge. The remaining steps resume later on the UI thread.
            App.Current.Dispatcher.Invoke(new Action(async () =>
            {
                var version = ++_mergeVersion;
                // The pause per change shrinks as the size difference grows. A difference of 1000
                // gives 0.02 ms per change; equal counts give 1 through Math.Max, so 20 ms per
                // change.
                var delta = Math.Max(1, Math.Abs(items.Count() - this.DisplayLogItems.Count));
                foreach (var item in items)
                {
                    if (version != _mergeVersion)
                        return;
                    if (!this.DisplayLogItems.Contains(item))
                    {
                        this.DisplayLogItems.Add(item);
                        // Awaiting after each change lets the UI render and handle input between
                        // steps.
                        await Task.Delay(TimeSpan.FromMilliseconds(20.0 / delta));
                    }
                }

                await Task.Delay(TimeSpan.FromMilliseconds(20.0 / delta));
                // ToArray takes a snapshot, because removing from the collection while enumerating
                // it directly would throw.
                foreach (var item in this.DisplayLogItems.ToArray())
                {
                    if (version != _mergeVersion)
                        return;
                    if (!items.Contains(item))
                    {
                        this.DisplayLogItems.Remove(item);
                        await Task.Delay(TimeSpan.FromMilliseconds(20.0 / delta));
                    }
                }

                // Cleared only here, after both passes of the newest merge, so the loading state
                // covers the whole merge.
                if (version == _mergeVersion)
                    IsLoadingFile = false;
            }));
        }

        #endregion


        #region Commands

        /// <summary>
        /// Cancelling the dialog leaves the path and all loaded items unchanged.
        /// </summary>
        public ICommand LoadFileCommand => _loadFileCommand ??= new DelegateCommand(
            () =>
            {
                var openFileDialog = new OpenFileDialog()
                {
                    Multiselect = false,
                    Title = Resources.Dialog_Load_Log_File_Title,
                    Filter = "Log Files (*.log;*stash;*slog)|*.log;*.stash;*.slog|Text Files (*.txt)|*.txt|All Files (*.*)|*.*",
                };

                if (openFileDialog.ShowDialog() == true)
                {
                    this.LogFilePath = openFileDialog.FileName;
                    LoadFile(_logFilePath);
                }
            });

        /// <summary>
        /// Exports the list the view passes as the command parameter. OfType skips any entry that
        /// is not a LogItem. The chosen file is overwritten with one ToSaveText line per item,
        /// using Encoding.UTF8.
        /// </summary>
        public ICommand ExportSelectedCommand => _exportSelectedCommand ??= new DelegateCommand<IList>(
            items =>
            {
                var saveFileDialog = new SaveFileDialog()
                {
                    Title = Resources.Dialog_Save_File_Name_Title,
                    Filter = $"Log Files(*{SLOG_EXT})|*{SLOG_EXT}",
                };

                if (saveFileDialog.ShowDialog() == true)
                {
                    using (var sw = new StreamWriter(saveFileDialog.FileName, append: false, Encoding.UTF8))
                    {
                        foreach (var logItem in items.OfType<LogItem>())
                            sw.WriteLine(logItem.ToSaveText());
                    }
                }
            });

        /// <summary>
        /// Writes DisplayLogItems in their current display order, overwriting the chosen file.
        /// </summary>
        public ICommand ExportDisplayedCommand => _exportDisplayedCommand ??= new DelegateCommand(
            () =>
            {
                var saveFileDialog = new SaveFileDialog()
                {
                    Title = Resources.Dialog_Save_File_Name_Title,
                    Filter = $"Log Files(*{SLOG_EXT})|*{SLOG_EXT}",
                };

                if (saveFileDialog.ShowDialog() == true)
                {
                    // No encoding is given here, so StreamWriter uses its default UTF-8 without a
                    // byte order mark; the selected export passes Encoding.UTF8, which writes one.
                    using (var sw = new StreamWriter(saveFileDialog.FileName, append: false))
                    {
                        foreach (var logItem in this.DisplayLogItems)
                            sw.WriteLine(logItem.ToSaveText());
                    }
                }
            });

        /// <summary>
        /// The new filter starts with the settings the container gives it, and the list is
        /// refiltered at once.
        /// </summary>
        public ICommand AddStringCompareFilterCommand => _addStringCompareFilter ??= new DelegateCommand(
            () =>
            {
                var viewModel = _container.Resolve<StringCompareLogFilterViewModel>();
                _logFilters.Add(viewModel);
                this.FilterDisplayItems();
            });

        /// <summary>
        /// Same steps as the string filter, with an integer-comparing filter.
        /// </summary>
        public ICommand AddIntegerNumberCompareFilterCommand => _addIntegerNumberCompareFilter ??= new DelegateCommand(
            () =>
            {
                var viewModel = _container.Resolve<IntegerNumberCompareLogFilterViewModel>();
                _logFilters.Add(viewModel);
                this.FilterDisplayItems();
            });

        /// <summary>
        /// Same steps, with a date-time filter.
        /// </summary>
        public ICommand AddDateTimeCompareFilterCommand => _addDateTimeCompareFilter ??= new DelegateCommand(
            () =>
            {
                var viewModel = _container.Resolve<DateTimeCompareLogFilterViewModel>();
                _logFilters.Add(viewModel);
                this.FilterDisplayItems();
            });

        /// <summary>
        /// Same steps, with an enum filter.
        /// </summary>
        public ICommand AddEnumCompareFilterCommand => _addEnumCompareFilter ??= new DelegateCommand(
            () =>
            {
                var viewModel = _container.Resolve<EnumCompareLogFilterViewModel>();
                _logFilters.Add(viewModel);
                this.FilterDisplayItems();
            });

        /// <summary>
        /// If the passed filter is not in the list, Remove leaves the list unchanged, but the
        /// refilter still runs.
        /// </summary>
        public ICommand RemoveSelectedFilterCommand => _removeSelectedFilterCommand ??= new DelegateCommand<LogFilterBaseViewModel>(
            viewModel =>
            {
                _logFilters.Remove(viewModel!);
                this.FilterDisplayItems();
            });

        /// <summary>
        /// Filters stay in place. Setting IsFileLoaded to false disables the language-string
        /// export, and setting SelectedLogItems to null disables the selected export.
        /// </summary>
        public ICommand ClearDisplayItemsCommand => _clearDisplayItemsCommand ??= new DelegateCommand(
            () =>
            {
                this.DisplayLogItems.Clear();
                this._allLogItems.Clear();
                IsFileLoaded = false;
                _nonUserInfoVisible = false;
                SelectedLogItems = null;
            });

        /// <summary>
        /// Rereads the file at the path parameter rather than using the parsed entries. A non-blank
        /// line that splits on tabs into at least 15 fields writes its 13th field (index 12) if
        /// that field is not blank. For example, a 15-field line whose 13th field is "Hello" writes
        /// "Hello", while a 14-field line is skipped.
        /// </summary>
        public ICommand ExportCurrentLanguageStringInfoCommand => _exportCurrentLanguageStringInfoCommand ??= new DelegateCommand<string>(
            path =>
            {
                var saveFileDialog = new SaveFileDialog()
                {
                    Title = Resources.Dialog_Save_File_Name_Title,
                    Filter = "Text Files(*.txt)|*.txt",
                    FileName = $"{Path.GetFileNameWithoutExtension(_logFilePath)}_{this._languageType}.text"
                };

                if (saveFileDialog.ShowDialog() == true)
                {
                    using (var writer = new StreamWriter(saveFileDialog.FileName, append: false, Encoding.UTF8))
                    using (var reader = new StreamReader(path))
                    {
                        while (!reader.EndOfStream)
                        {
                            var line = reader.ReadLine();
                            if ((line == null) || line.Trim().Length <= 0)
                                continue;

                            var tokens = line.Split("\t");
                            if ((tokens is not { Length: >= 15 }) || tokens[12] == null || tokens[12].Trim().Length <= 0)
                                continue;

                            writer.WriteLine(tokens[12]);
                        }
                    }
                }
            });

        /// <summary>
        /// Opens the details of the item the view passes; nothing happens when none is selected.
        /// </summary>
        public ICommand ShowLogDetailsCommand => _showLogDetailsCommand ??= new DelegateCommand<LogItem?>(
            item =>
            {
                if (item != null)
                    new LogDetailsWindow(new LogItemViewModel(item)).Show();
            });

        /// <summary>
        /// Opens a modal dialog; its result is not used.
        /// </summary>
        public ICommand ShowLogSettingCommand => _showLogSettingCommand ??= new DelegateCommand(
            () => new LogSettingDialog().ShowDialog());

        /// <summary>
        /// The window edits a copy of the filters, which replaces them when it closes and is
        /// applied at once.
        /// </summary>
        public ICommand ShowSuperFiltersSettingCommand => _showSuperFiltersSettingCommand ??= new DelegateCommand(
            () =>
            {
                // The window builds its own collection from the current list, so edits stay there
                // until it is taken back.
                var viewModel = new SuperFiltersSettingWindowViewModel(_container, _logFilters);
                new SuperFiltersSettingWindow { DataContext = viewModel }.ShowDialog();
                // The dialog's result is not checked, so however the window is closed, its list
                // becomes the filter list.
                _logFilters = viewModel.Filters.ToList();
                this.FilterDisplayItems();
            });
        #endregion

        /// <summary>
        /// Log type codes that pass the gate while _nonUserInfoVisible is false; Contains checks
        /// these five codes for each entry.
        /// </summary>
        private readonly IEnumerable<string> _userLogTypes = new [] {
            LogTypes.C01,
            LogTypes.C91,
            LogTypes.C90,
            LogTypes.UT,
            LogTypes.UT1,
        };

        private readonly HashSet<string> SuperUserMachineNames;
    }
}
