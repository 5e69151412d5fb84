using Enums;
using LogItemParser;
using LogView.Browser.Events;
using LogView.Browser.Infrastructure.Localization;
using LogView.Browser.Models;
using LogView.Browser.ViewModels.Displays;
using LogView.Browser.ViewModels.LogFilters;
using LogView.Browser.ViewModels.Messages;
using Microsoft.Win32;
using Prism.Commands;
using Prism.Events;
using Prism.Ioc;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Input;
using LogView.Browser.Views.Displays;
using LogView.Browser.Properties;
using LogView.Browser.Infrastructure.Helpers;
using LogView.Browser.Views.Windows;
using LogView.Browser.Controls.Extensions;
using LogView.Browser.Controls;

namespace LogView.Browser.ViewModels.Windows
{
    public partial class MainWindowViewModel : ViewModelBase
    {
        #region Constants ================================================
        /// <summary>
        /// Extension of the app's own save format. These files are read with
        /// LogItem.ParseFromString and written by the export commands with ToSaveText.
        /// </summary>
        private const string SLOG_EXT = ".slog";
        #endregion


        #region Fields ===================================================

        private readonly IContainerProvider _container;
        private List<LogFilterBaseViewModel> _logFilters;
        private readonly List<LogItem> _allLogItems;
        private ObservableCollection<LogItem> _displayLogItems;
        private bool _canExportDisplayItems;
        private bool _canExportSelelctedItems;
        private IList? _selectedLogItems;
        private bool _isFileLoaded;
        private bool _isLoadingFile;
        private LanguageType _languageType = LanguageType.En;
        private string _logFilePath;
        private bool _nonUserInfoVisible = false;

        private ICommand? _loadFileCommand;
        private ICommand? _exportSelectedCommand;
        private ICommand? _exportDisplayedCommand;
        private ICommand? _addStringCompareFilter;
        private ICommand? _addIntegerNumberCompareFilter;
        private ICommand? _addDateTimeCompareFilter;
        private ICommand? _addEnumCompareFilter;
        private ICommand? _removedSelectedFilterCommand;
        private ICommand? _clearDisplayItemsCommand;
        private ICommand? _exportCurrentLanguageStringInfoCommand;

        #endregion


        #region Constructors ==============================================
        #endregion


        #region File Load Functions ===============================================

        /// <summary>
        /// Resets all loaded state, then parses on a continuation after a 20 ms delay, so the file
        /// is read off the UI thread. IsLoadingFile stays true until LoadDisplayItems finishes
        /// merging.
        /// </summary>
        private void LoadFile(string path)
        {
            IsLoadingFile = true;
            DisplayLogItems.Clear();
            _allLogItems.Clear();
            _nonUserInfoVisible = false;
            // Drops the old selection because it refers to items of the previous file.
            _selectedLogItems = null!;

            Task.Delay(TimeSpan.FromMilliseconds(20)).ContinueWith(
               t =>
               {
                   var items = new List<LogItem>();
                   // ToLower makes the extension check case-insensitive, so ".SLOG" also counts as
                   // a saved file.
                   if (path.ToLower().EndsWith(SLOG_EXT))
                   {
                       var lines = File.ReadAllLines(path);
                       foreach (var line in lines)
                       {
                           // Blank or whitespace-only lines are skipped and produce no item.
                           if ((line == null) || (line.Trim().Length <= 0))
                               continue;

                           items.Add(LogItem.ParseFromString(line)!);
                       }
                   }
                   else
                   {
                       var parser = new LogViewItemParser();
                       var lines = File.ReadAllLines(path);
                       foreach (var line in lines)
                       {
                           if ((line == null) || (line.Trim().Length <= 0))
                               continue;

                           items.Add(parser.ParseText(line)!);
                       }

                       // Parsed raw log lines are reversed, so the last line of the file comes
                       // first. Saved .slog files keep their file order.
                       items.Reverse();
                   }

                   // Filtering happens inside the dispatcher call in FilterDisplayItems, not on
                   // this background thread.
                   _allLogItems.AddRange(items);
                   this.FilterDisplayItems();
               }
             );
        }

        #endregion


        #region Functions =================================================

        /// <summary>
        /// An item is shown only if its LogType is in _userLogTypes (unless _nonUserInfoVisible is
        /// set), it passes every include filter, and it matches no exclude filter. With no filters,
        /// All is true and Any is false, so every user-type item passes.
        /// </summary>
        private void FilterDisplayItems()
        {
            App.Current.Dispatcher.Invoke(new Action(() =>
            {
                IEnumerable<LogItem> result;
                if (_nonUserInfoVisible)
                    result = _allLogItems;
                else result = this._allLogItems.Where(a => _userLogTypes.Contains(a.LogType));

                result = result.Where(a => _logFilters.Where(a => a.IsInclude).All(a.Evalute));
                result = result.Where(a => !_logFilters.Where(a => !a.IsInclude).Any(a.Evalute));

                this.LoadDisplayItems(result.ToList());
            }));
        }

        /// <summary>
        /// Merges into DisplayLogItems instead of replacing it. Missing items are added, then items
        /// no longer in the list are removed, so existing instances and their UI state stay. Both
        /// passes use Contains, so each one costs about current count times new count comparisons.
        /// </summary>
        private void LoadDisplayItems(IList<LogItem> items)
        {
            // Invoke returns at the first await, and the rest of the merge resumes on the UI
            // thread in short steps, so the list stays responsive while it fills.
            App.Current.Dispatcher.Invoke(new Action(async () =>
            {
                // The pause per step is 20/delta ms. For example, 1000 items into an empty list
                // gives 0.02 ms per add. Math.Max keeps delta at 1 or more when the counts are
                // equal, so there is no division by zero.
                var delta = Math.Max(1, Math.Abs(items.Count() - this.DisplayLogItems.Count));
                foreach (var item in items)
                {
                    if (!this.DisplayLogItems.Contains(item))
                    {
                        this.DisplayLogItems.Add(item);
                        await Task.Delay(TimeSpan.FromMilliseconds(20.0 / delta));
                    }
                }

                await Task.Delay(TimeSpan.FromMilliseconds(20.0 / delta));
                // ToArray takes a snapshot so items can be removed while iterating.
                foreach (var item in this.DisplayLogItems.ToArray())
                {
                    if (!items.Contains(item))
                    {
                        this.DisplayLogItems.Remove(item);
                        await Task.Delay(TimeSpan.FromMilliseconds(20.0 / delta));
                    }
                }

                // Cleared only here, after both passes, so the loading state covers the whole
                // merge.
                IsLoadingFile = false;
            }));
        }

        #endregion


        #region Commands

        /// <summary>
        /// Only one file is loaded at a time, and its path is kept for the default export file
        /// name.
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
                    this._logFilePath = openFileDialog.FileName;
                    LoadFile(_logFilePath);
                }
            });

        /// <summary>
        /// The parameter is the view's selected-item list. Entries that are not LogItem are
        /// skipped. An existing file is overwritten.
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
        /// Writes the items currently shown, in display order, overwriting the target file.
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
                    using (var sw = new StreamWriter(saveFileDialog.FileName, append: false))
                    {
                        foreach (var logItem in this.DisplayLogItems)
                            sw.WriteLine(logItem.ToSaveText());
                    }
                }
            });

        /// <summary>
        /// Each filter add resolves a new instance from the container and reapplies the filters
        /// right away, as do the three commands below.
        /// </summary>
        public ICommand AddStringCompareFilterCommand => _addStringCompareFilter ??= new DelegateCommand(
            () =>
            {
                var viewModel = _container.Resolve<StringCompareLogFilterViewModel>();
                _logFilters.Add(viewModel);
                this.FilterDisplayItems();
            });

        public ICommand AddIntegerNumberCompareFilterCommand => _addIntegerNumberCompareFilter ??= new DelegateCommand(
            () =>
            {
                var viewModel = _container.Resolve<IntegerNumberCompareLogFilterViewModel>();
                _logFilters.Add(viewModel);
                this.FilterDisplayItems();
            });

        public ICommand AddDateTimeCompareFilterCommand => _addDateTimeCompareFilter ??= new DelegateCommand(
            () =>
            {
                var viewModel = _container.Resolve<DateTimeCompareLogFilterViewModel>();
                _logFilters.Add(viewModel);
                this.FilterDisplayItems();
            });

        public ICommand AddEnumCompareFilterCommand => _addEnumCompareFilter ??= new DelegateCommand(
            () =>
            {
                var viewModel = _container.Resolve<EnumCompareLogFilterViewModel>();
                _logFilters.Add(viewModel);
                this.FilterDisplayItems();
            });

        /// <summary>
        /// Reapplies the filters after removal, so excluded items can come back into the list.
        /// </summary>
        public ICommand RemoveSelectedFilterCommand => _removedSelectedFilterCommand ??= new DelegateCommand<LogFilterBaseViewModel>(
            viewModel =>
            {
                _logFilters.Remove(viewModel!);
                this.FilterDisplayItems();
            });

        /// <summary>
        /// Empties both lists but keeps the filters and the last file path.
        /// </summary>
        public ICommand ClearDisplayItemsCommand => _clearDisplayItemsCommand ??= new DelegateCommand(
            () =>
            {
                this.DisplayLogItems.Clear();
                this._allLogItems.Clear();
                _isFileLoaded = false;
                _nonUserInfoVisible = false;
                _selectedLogItems = null!;
            });

        /// <summary>
        /// Reads the file given as the command parameter, not _logFilePath. That path only seeds
        /// the default name, which uses the ".text" extension. Only lines with at least 15
        /// tab-separated fields are used, and field index 12 is written when it is not blank.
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
        #endregion

        /// <summary>
        /// Log types shown by default. Other types are shown only when _nonUserInfoVisible is true.
        /// </summary>
        private readonly IEnumerable<string> _userLogTypes = ((IEnumerable<string>)new [] {
            LogTypes.C01,
            LogTypes.C91,
            LogTypes.C90,
            LogTypes.UT,
            LogTypes.UT1,
        });

        private readonly HashSet<string> SuperUserMachinNames;
    }
}
