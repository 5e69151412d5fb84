using LogView.Logger;
using Motion18E.Extensions;
using Motion18E.Model;
using Motion18E.Repositories.IRepository;
using Motion18E.Services;
using Motion18E.ViewModels;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services;
using Prism.Services.Dialogs;
using System;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows.Media.Animation;
using System.Dynamic;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Motion18E.Model._18P;

namespace Motion18E.Dialog
{
    internal partial class NewProjectDialogViewModelOf18P : BindableBase, IDialogAware
    {
        private Action<IDialogResult> _requestClose;
        private string dialogTitle;
        private string confirmBtnContent;
        private ObservableCollection<UpgradeVersionParameter> upgradeParams;
        private ObservableCollection<Controller> driveParams;
        private ObservableCollection<Motor> motorParams;
        private ObservableCollection<string> versions;
        private string versionSelectedItem;
        private UpgradeVersionParameter upgradeParamSelectedItem;
        private Controller driveParamSelectedItem;
        private Motor motorParamSelectedItem;

        private string motorFamilySeletedItem;
        private ObservableCollection<string> motorFamilyList;
        private ObservableCollection<Motor> bEHMotorList;
        private ObservableCollection<Motor> bCHMotorList;
        private ObservableCollection<Motor> curMotorList;
        public ICommand SubmitCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        private readonly IM18PParamDataRepository paramDataRep;

        private const string BEHKey = "BEH";
        private const string BCHKey = "BCH";

        string firmVer;
        string driveRef;
        string motorRef;
    }
}
