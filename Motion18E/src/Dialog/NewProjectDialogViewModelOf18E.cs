/*
 * Prism dialog view model for a new 18E project, in which the user picks a firmware version, a
 * drive and a motor. OnDialogOpened takes the title and confirm-button text from the dialog
 * parameters. It then loads versions, controllers and motors through the injected repository and
 * splits the motors into BEH and BCH lists by reference prefix. Choosing a family points
 * CurMotorList at the matching list, so those lists must be built before a family is chosen.
 * Submit closes with OK and the three picks, and Cancel closes with no parameters.
 */
using LogView.Logger;
using Motion18E.Extensions;
using Motion18E.Model._18E;
using Motion18E.Model;
using Motion18E.Repositories.IRepository;
using Motion18E.Services;
using Motion18E.ViewModels;
using Prism.Commands;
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

namespace Motion18E.Dialog
{
    internal partial class NewProjectDialogViewModelOf18E : BindableBase, IDialogAware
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

        private string motorFamilySelectedItem;
        private ObservableCollection<string> motorFamilyList;
        private ObservableCollection<Motor> bEHMotorList;
        private ObservableCollection<Motor> bCHMotorList;
        private ObservableCollection<Motor> curMotorList;
        public ICommand SubmitCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        private readonly IM18EParamDataRepository paramDataRep;

        /// <summary>
        /// Each key is both an entry of MotorFamilyList and the prefix matched against MotorRef, so
        /// one string drives both the split and the lookup.
        /// </summary>
        private const string BEHKey = "BEH";
        private const string BCHKey = "BCH";

        /// <summary>
        /// The last submitted values; through nameof their names become the result keys "firmVer",
        /// "driveRef" and "motorRef".
        /// </summary>
        string firmVer;
        string driveRef;
        string motorRef;

        public NewProjectDialogViewModelOf18E(IM18EParamDataRepository paramDataRep)
        {
            this.paramDataRep = paramDataRep;
            SubmitCommand = new DelegateCommand(Submit);
            CancelCommand = new DelegateCommand(() => _requestClose?.Invoke(new DialogResult(ButtonResult.Cancel)));
        }

        /// <summary>
        /// A computed property with no setter, so OnDialogOpened raises its change notification by
        /// hand after assigning dialogTitle.
        /// </summary>
        public string Title => dialogTitle;
        public string ConfirmBtnContent { get => confirmBtnContent; private set => SetProperty(ref confirmBtnContent, value); }
        public ObservableCollection<string> Versions { get => versions; private set => SetProperty(ref versions, value); }
        public ObservableCollection<Controller> DriveParams { get => driveParams; private set => SetProperty(ref driveParams, value); }
        public ObservableCollection<string> MotorFamilyList { get => motorFamilyList; private set => SetProperty(ref motorFamilyList, value); }
        public ObservableCollection<Motor> CurMotorList { get => curMotorList; private set => SetProperty(ref curMotorList, value); }
        public string VersionSelectedItem { get => versionSelectedItem; set => SetProperty(ref versionSelectedItem, value); }
        public Controller DriveParamSelectedItem { get => driveParamSelectedItem; set => SetProperty(ref driveParamSelectedItem, value); }
        public Motor MotorParamSelectedItem { get => motorParamSelectedItem; set => SetProperty(ref motorParamSelectedItem, value); }

        public string MotorFamilySelectedItem
        {
            get => motorFamilySelectedItem;
            set
            {
                // SetProperty returns true only on a real change, so picking the same family again
                // keeps the current list. For example, "BCH" selects bCHMotorList, while any other
                // value, null included, sets CurMotorList to null.
                if (SetProperty(ref motorFamilySelectedItem, value))
                    CurMotorList = value switch { BEHKey => bEHMotorList, BCHKey => bCHMotorList, _ => null };
            }
        }

        public event Action<IDialogResult> RequestClose { add => _requestClose += value; remove => _requestClose -= value; }

        public bool CanCloseDialog() => true;

        public void OnDialogClosed() { }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            dialogTitle = parameters.GetValue<string>(nameof(dialogTitle));
            RaisePropertyChanged(nameof(Title));
            ConfirmBtnContent = parameters.GetValue<string>(nameof(confirmBtnContent));
            // Each call builds a new collection, and the property setter tells the bound view
            // about the replacement.
            Versions = new ObservableCollection<string>(paramDataRep.GetVersions());
            DriveParams = new ObservableCollection<Controller>(paramDataRep.GetControllers());
            motorParams = new ObservableCollection<Motor>(paramDataRep.GetMotors());
            // StartsWith here is case-sensitive. A reference starting with "BEH" lands in this
            // list, and one starting with neither prefix appears in no family list.
            bEHMotorList = new ObservableCollection<Motor>(motorParams.Where(motor => motor.MotorRef.StartsWith(BEHKey)));
            bCHMotorList = new ObservableCollection<Motor>(motorParams.Where(motor => motor.MotorRef.StartsWith(BCHKey)));
            // Assigned last, so the family choices appear only once both motor lists exist.
            MotorFamilyList = new ObservableCollection<string> { BEHKey, BCHKey };
        }

        private void Submit()
        {
            firmVer = versionSelectedItem;
            // With no drive or motor selected, ?. gives null and that null is still returned under
            // its key; the version is passed as selected, and is null when none is picked.
            driveRef = driveParamSelectedItem?.DriveReference;
            motorRef = motorParamSelectedItem?.MotorRef;
            _requestClose?.Invoke(new DialogResult(ButtonResult.OK, new DialogParameters { { nameof(firmVer), firmVer }, { nameof(driveRef), driveRef }, { nameof(motorRef), motorRef } }));
        }
    }
}
