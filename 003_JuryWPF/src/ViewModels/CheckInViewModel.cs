/*
 * Drives the jury pool check-in screen. It loads a pool through the service locator and shows that
 * pool's jurors, filtered by the selected group, the selected attendance date and the
 * checked-in-only switch. It turns barcode scans, grid toggles and dialog commands into saved
 * check-in, check-out, attendance and juror history records. Three pieces of shared state steer
 * the screen: SelectedPool, SelectedPoolGroup and SelectedPoolAttendance. PoolJurors is a lazy
 * cache that is rebuilt on the next read after any code sets it to null, and the reload paths
 * re-find the previous group and attendance because the pool comes back as new objects. Flags such
 * as _loading, _settingPoolGroup, _checkingInJuror and _updatingAttendnaceJuror stop nested calls
 * from rebuilding the list or re-entering check-in while a change is still in progress.
 */
using Jury.Application.CRUD;
using Jury.Application.Custom;
using Jury.WPF.ClientServices;
using Jury.WPF.Events;
using Jury.WPF.Properties;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Jury.Domain;
using Jury.Domain.Entities;
using System.Reflection;
using System.IO;
using Jury.ServiceAgent;


namespace Jury.WPF.ViewModels
{
    /// <summary>
    /// Raises change notifications through its own PropertyChanged event. Several setters also
    /// raise notifications for the read-only properties computed from them, so a new computed
    /// property must be added to those lists (and to RefreshSettings when it reads a setting) or
    /// the view will not refresh it.
    /// </summary>
    public class CheckInViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        private bool _isBusy;
        private bool _showCheckedInJurorsOnly;
        /// <summary>
        /// When true, the next value entered in the scan box is treated as a debit card ID to link
        /// to SelectedPoolJuror instead of a juror lookup. It also switches the LookupField label.
        /// It is armed after a barcode check-in and cleared by ListenDebitCardOff, by a successful
        /// link and by any assignment to SelectedPoolJuror or SelectedPool.
        /// </summary>
        private bool _listenForDebitCard;
        private string _processingMessage = "Processing...";
        /// <summary>
        /// Backing field of CheckInBarCodeId; writing the field directly skips the change
        /// notification the property raises, so the scan box would not update.
        /// </summary>
        public string _checkInBarCodeId = "";
        public string _checkOutBarCodeId = "";

        /// <summary>
        /// Cache of the jurors shown in the grid. Null means the PoolJurors getter rebuilds it from
        /// SelectedPool with the current group, attendance and checked-in-only filter the next time
        /// it is read.
        /// </summary>
        private ObservableCollection<PoolJuror> _poolJurors;
        private ObservableCollection<PoolGroup> _poolGroups;
        /// <summary>
        /// Set for the duration of the SelectedPool setter so that RefreshList and UpdateEndDate
        /// ignore the half-reset state while group and attendance are being cleared.
        /// </summary>
        private bool _loading;
        private Pool _selectedPool;
        /// <summary>
        /// When false and the HideCalledOffJurors setting is on, groups called off by phone are
        /// left out of PoolGroups; ToggleShowAllGroups flips it.
        /// </summary>
        private bool _showAllGroups;
        private PoolJuror _selectedPoolJuror;
        private ObservableCollection<PoolJuror> _selectedPoolJurors;
        /// <summary>
        /// True only while the SelectedPoolGroup setter raises its change notification, so a
        /// RefreshList reached from that notification returns without rebuilding.
        /// </summary>
        private bool _settingPoolGroup;
        private PoolGroup _selectedPoolGroup;
        private ObservableCollection<PoolType> _poolTypes;
        private ObservableCollection<GLNumber> _glNumbers;
        /// <summary>
        /// _addJurorID and _addPoolID carry the juror and the source pool from BrowseJuror to
        /// AddJurorToPool. The fields are needed because the one-pool path finishes later in
        /// OnPromptClosed, after the RadWindow prompt closes.
        /// </summary>
        private long _addJurorID;
        private long _addPoolID;
        /// <summary>
        /// One player is reused for the warning sound; PlayWarningSound closes it before opening
        /// the file again, so a new warning cuts off the previous one.
        /// </summary>
        private System.Windows.Media.MediaPlayer MediaPlayer = new System.Windows.Media.MediaPlayer();
        /// <summary>
        /// _soundFile and _fileInit cache the warning sound path. The path is resolved once per
        /// view model, and an empty path means no warning.mp3 was found next to the assembly.
        /// </summary>
        private string _soundFile = "";
        private bool _fileInit = false;
        /// <summary>
        /// Re-entry guard for CheckInJuror. The rollback paths inside CheckInJuror call
        /// ToggleCheckin, which calls CheckInJuror again; the guard makes that nested call return
        /// at once.
        /// </summary>
        private bool _checkingInJuror;
        /// <summary>
        /// Juror IDs whose automatic check-in report has already printed for the open pool. It is
        /// reset to null whenever SelectedPool is assigned and is recreated lazily by
        /// CheckinsPrinted.
        /// </summary>
        private List<long> _checkinsprinted = null;
        /// <summary>
        /// Re-entry guard for UpdateAttendanceDateForCheckinStatus. That method may call Save,
        /// which reassigns the pool and its selections, so nested attendance updates are refused
        /// while one is running.
        /// </summary>
        private bool _updatingAttendnaceJuror;
        private string _id = "";
        /// <summary>
        /// True while the SelectedPoolAttendance setter raises its notifications, so a RefreshList
        /// reached from them does nothing.
        /// </summary>
        private bool _settingPoolAttendance;
        private PoolAttendance _selectedPoolAttendance;
        private PoolAttendanceJuror _selectedPoolAttendanceJuror;
        /// <summary>
        /// _printList and _printList2 hold the report menus, built once on first read from
        /// Singleton.Reports.
        /// </summary>
        private ObservableCollection<ContextMenuVM> _printList;
        private ObservableCollection<ContextMenuVM> _printList2;

        /// <summary>
        /// Skips event subscription in the designer so design-time instances do not attach to the
        /// aggregator.
        /// </summary>
        public CheckInViewModel()
        {
            if (!NavigationController.IsInDesignMode)
            {
                SubscribeToEvents();
            }
            // Goes through the property setter, so restoring the saved preference also writes it
            // back to user settings and clears the juror cache.
            ShowCheckInJurorsOnly = Jury.WPF.Properties.Settings.Default.ShowOnlyCheckInJurors;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// UnSubscribeToEvents must list the same events and handlers, otherwise a disposed view
        /// model keeps receiving them.
        /// </summary>
        public void SubscribeToEvents()
        {
            this.GetEvent<Closing>().Subscribe(Closing);
            this.GetEvent<RefreshSettings>().Subscribe(RefreshSettings);
            this.GetEvent<OpenCheckin>().Subscribe(OpenPool);
            this.GetEvent<JurorUpdated>().Subscribe(JurorUpdated);
            this.GetEvent<OpenCheckinKiosk>().Subscribe(OpenPoolKiosk);
        }

        public override void UnSubscribeToEvents()
        {
            this.GetEvent<Closing>().Unsubscribe(Closing);
            this.GetEvent<RefreshSettings>().Unsubscribe(RefreshSettings);
            this.GetEvent<OpenCheckin>().Unsubscribe(OpenPool);
            this.GetEvent<JurorUpdated>().Unsubscribe(JurorUpdated);
            this.GetEvent<OpenCheckinKiosk>().Unsubscribe(OpenPoolKiosk);
        }

        /// <summary>
        /// Handler for the RefreshSettings event; the bool argument is not used. It re-raises
        /// change notifications for every property that reads Singleton.Setting, so bindings pick
        /// up edited settings without reopening the pool.
        /// </summary>
        private void RefreshSettings(bool value)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowPartialDays"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("AttendanceSelectedPartialDay"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowDonatePay"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowDonatePayTo"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowEmployeerPaid"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowEmployeerPaidDays"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowMiles"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowParking"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowMeals"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowLodging"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowMiscFee"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowOverridePayOption"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowPresentMetric"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowOptionToWaivePayment"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowOnlineCheckin"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("LookupField"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CheckoutLookupField"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowCheckoutDate"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowQuestionnaireReturned"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PayWithDebitCard"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("AllowDigitalPayments"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CustomLabel1"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CustomLabel2"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CustomLabel3"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowCustomLabel1"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowCustomLabel2"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowCustomLabel3"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowNotifyBy"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowBarCodeColumn"));
            }
        }

        public bool ShowBarCodeColumn
        {
            get
            {
                return Singleton.Setting.ShowBarCodeColumn;
            }
        }

        public bool ShowNotifyBy
        {
            get
            {
                return Singleton.Setting.ShowNotifyByColumninPoolAndPanelGrids;
            }
        }

        public string CustomLabel1
        {
            get
            {
                return Singleton.Setting.CustomLabel1;
            }
        }

        public string CustomLabel2
        {
            get
            {
                return Singleton.Setting.CustomLabel2;
            }
        }

        public string CustomLabel3
        {
            get
            {
                return Singleton.Setting.CustomLabel3;
            }
        }

        /// <summary>
        /// The ShowCustomLabel properties turn a custom column on when its configured label text is
        /// not empty according to the IsEmpty extension.
        /// </summary>
        public bool ShowCustomLabel1
        {
            get
            {
                return !Singleton.Setting.CustomLabel1.IsEmpty();
            }
        }

        public bool ShowCustomLabel2
        {
            get
            {
                return !Singleton.Setting.CustomLabel2.IsEmpty();
            }
        }

        public bool ShowCustomLabel3
        {
            get
            {
                return !Singleton.Setting.CustomLabel3.IsEmpty();
            }
        }

        public bool AllowDigitalPayments
        {
            get
            {
                return Singleton.Setting.AllowDigitalPayments;
            }
        }

        public bool PayWithDebitCard
        {
            get
            {
                return Singleton.Setting.AllowPayWithDebitCard;
            }
        }

        public bool ShowQuestionnaireReturned
        {
            get
            {
                return Singleton.Setting.ShowQuestionnaireReturned;
            }
        }

        public bool ShowCheckoutDate
        {
            get
            {
                return Singleton.Setting.ShowCheckoutDate;
            }
        }

        /// <summary>
        /// Keeps the open pool in step when another screen publishes a juror change. It finds the
        /// pool juror in SelectedPool by juror ID, swaps in the new Juror and raises the age, juror
        /// and excuse notifications. It then recomputes the pool metrics. Nothing happens when the
        /// juror is missing, has a non-positive Id, or is not in the open pool.
        /// </summary>
        private void JurorUpdated(JurorUpdatedParms parms)
        {

            Juror juror = parms.Juror;
            if (juror == null || juror.Id <= 0 || SelectedPool == null || SelectedPool.PoolJurors == null)
            {
                return;
            }
            PoolJuror poolJuror = SelectedPool.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == juror.Id);
            if (poolJuror == null || poolJuror.JurorId.GetValueOrDefault() != juror.Id)
            {
                return;
            }
            poolJuror.Juror = juror;
            poolJuror.OnAgeChanged();
            poolJuror.OnJurorChanged();
            //DateLastServed in metrics are determined by late is removed, need to reload pooljuror to fully update

            PoolJuror apoolJuror = parms.PoolJuror; ;
            // When the publisher did not supply the pool juror record, it is fetched again by its
            // pool-juror Id so the excuse fields copied below come from the database rather than
            // from the grid copy.
            if (apoolJuror == null)
            {
                apoolJuror = ServiceLocator.PoolJurorService.ById(poolJuror.Id);
            }
            // Only the excuse flags, excuse text and status are copied from the fresh record;
            // every other field of the grid instance is left as it was.
            poolJuror.Excused = apoolJuror.Excused;
            poolJuror.ExcusedNotPaid = apoolJuror.ExcusedNotPaid;
            poolJuror.ExcuseDesc = apoolJuror.ExcuseDesc;
            poolJuror.PoolJurorStatusId = apoolJuror.PoolJurorStatusId;
            poolJuror.OnIsExcusedChanged();
            SelectedPool.OnMetricsChanged();
        }

        /// <summary>
        /// Height for the metrics area: 148 when ShowPresentMetric is on, otherwise 128.
        /// </summary>
        public long MetricHeight
        {
            get
            {
                if (ShowPresentMetric)
                    return 148;
                else
                    return 128;
            }
        }

        /// <summary>
        /// Saves the open pool when the application publishes its Closing event; Save returns at
        /// once when no pool is open.
        /// </summary>
        private void Closing(bool value)
        {
            Save();
        }

        /// <summary>
        /// Set around long operations; callers clear it in a finally block so an exception does not
        /// leave the busy indicator showing.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsBusy"));
            }
        }

        /// <summary>
        /// Each read of a command property creates a new command object that wraps the method.
        /// </summary>
        public ICommand ShowHomeCommand
        {
            get
            {
                return new SimpleDelegateCommand(new Action(ShowHome));
            }
        }

        /// <summary>
        /// Saves before leaving so pool edits are not lost when the check-in workspace is replaced.
        /// </summary>
        public void ShowHome()
        {
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Home);
        }

        public ICommand ShowMenuCommand
        {
            get
            {
                return new SimpleDelegateCommand(new Action(ShowMenu));
            }
        }
        public void ShowMenu()
        {
            Save();
            NavigationController.ShowNavigationMenu();
        }

        public string ProcessingMessage
        {
            get
            {
                return _processingMessage;
            }
            set
            {
                _processingMessage = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ProcessingMessage"));
            }
        }

        /// <summary>
        /// Invokes an empty delegate synchronously on the dispatcher at Background priority. The
        /// call returns only after work queued at higher priority, such as rendering and input, has
        /// run. This lets busy indicators and messages paint while a long operation keeps the UI
        /// thread.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                                              new ThreadStart(delegate { }));
        }

        public bool CanEditPool
        {
            get
            {
                if (SelectedPool == null)
                    return false;
                else
                    return true;
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                return new DelegateCommand(new Action(Save));
            }
        }

        /// <summary>
        /// Saves the pool record itself and rebuilds the screen state around the copy the service
        /// returns. Pool jurors and attendances are skipped during the save. Assigning SelectedPool
        /// clears group, attendance and the juror list, so the current selections are captured
        /// first by InstanceID and then re-found on the new objects. The saved pool's metrics
        /// inputs are refreshed at the end.
        /// </summary>
        private void Save()
        {
            if (SelectedPool == null)
                return;

            // Tells the grid to re-read PoolJurors before saving, so grid edits are pushed into
            // the pool jurors.
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PoolJurors"));
            try
            {
                IsBusy = true;

                DisplayMessage("Saving...");

                Guid selectedPoolGroupInstanceID = Guid.Empty;
                bool selectedPoolGroupALL = false;
                if (SelectedPoolGroup != null)
                {
                    selectedPoolGroupInstanceID = SelectedPoolGroup.InstanceID;
                    // The synthetic ALL group is matched by its ALL flag rather than by instance
                    // ID when it is restored below.
                    selectedPoolGroupALL = SelectedPoolGroup.ALL;
                }

                Guid selectedPoolAttendanceInstanceID = Guid.Empty;
                if (SelectedPoolAttendance != null)
                {
                    selectedPoolAttendanceInstanceID = SelectedPoolAttendance.InstanceID;
                }

                // Copies the multi-selection, because SelectedPoolJurors is cleared and refilled
                // with the new instances below.
                List<PoolJuror> savedSelectedPoolJuros = null;
                if (SelectedPoolJurors != null)
                    savedSelectedPoolJuros = SelectedPoolJurors.ToList();

                PoolJurors = null;
                try
                {
                    // The skip flags make ModifyAndUpdateDBCopy write only the pool record. The
                    // finally block clears them on whatever SelectedPool refers to at that point:
                    // the returned copy on success, or the original pool if the call throws.
                    SelectedPool.SkipSavePoolJurors = true;
                    SelectedPool.SkipSavePoolAttendances = true;
                    SelectedPool = ServiceLocator.PoolService.ModifyAndUpdateDBCopy(SelectedPool);
                }
                finally 
                {
                    SelectedPool.SkipSavePoolJurors = false;
                    SelectedPool.SkipSavePoolAttendances = false;
                }

                // Restores the group selection on the rebuilt PoolGroups list. An Empty ID means
                // no group was selected, and the default getter then picks one.
                if (!selectedPoolGroupInstanceID.Equals(Guid.Empty))
                {
                    foreach (PoolGroup item in PoolGroups)
                    {
                        if (selectedPoolGroupALL)
                        {
                            if (item.ALL)
                            {
                                SelectedPoolGroup = item;
                                break;
                            }
                        }
                        else
                        {

                            if (item.InstanceID.Equals(selectedPoolGroupInstanceID))
                            {
                                SelectedPoolGroup = item;
                                break;
                            }
                        }
                    }
                }

                // Restores the attendance selection by InstanceID from the returned pool's
                // attendances.
                if (!selectedPoolAttendanceInstanceID.Equals(Guid.Empty))
                {
                    foreach (PoolAttendance item in SelectedPool.PoolAttendances)
                    {
                        if (item.InstanceID.Equals(selectedPoolAttendanceInstanceID))
                        {
                            SelectedPoolAttendance = item;
                            break;
                        }
                    }
                }
                // Drops the cache again now that group and attendance are restored, so the next
                // read builds the list with the right filters.
                PoolJurors = null;

                // Maps each saved selection to the matching instance in the reloaded pool by
                // InstanceID, so a later multi-juror command works on the live objects. The nested
                // scan costs one pass over the pool per selected juror.
                if (savedSelectedPoolJuros != null && savedSelectedPoolJuros.Count > 0)
                {
                    SelectedPoolJurors.Clear();
                    foreach (PoolJuror item in savedSelectedPoolJuros)
                    {
                        foreach (PoolJuror item2 in SelectedPool.PoolJurors)
                        {
                            if (item.InstanceID.Equals(item2.InstanceID))
                            {
                                SelectedPoolJurors.Add(item2);
                            }
                        }
                    }
                }

                if (SelectedPool != null)
                {
                    SelectedPool.SelectedGroupForMetric = this.SelectedPoolGroup;
                    SelectedPool.SelectedAttendanceForMetric = this.SelectedPoolAttendance;
                    SelectedPool.AllowNonCheckedInJurorsOnPanelForMetric = Singleton.Setting.AllowNonCheckedInJurorsOnPanel;
                    SelectedPool.OnMetricsChanged();
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Besides filtering, the setter saves the choice to user settings at once and clears the
        /// juror cache so the grid refilters.
        /// </summary>
        public bool ShowCheckInJurorsOnly
        {
            get
            {
                return _showCheckedInJurorsOnly;
            }
            set
            {
                _showCheckedInJurorsOnly = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowCheckInJurorsOnly"));

                PoolJurors = null;
                Settings.Default.ShowOnlyCheckInJurors = value;
                Settings.Default.Save();
            }
        }

        public ICommand RefreshScreenCommand
        {
            get
            {
                return new DelegateCommand(new Action(RefreshScreen));
            }
        }
        /// <summary>
        /// Reloads the open pool from the server while keeping the user's place. It saves grid
        /// layout, records the selected group and attendance by database Id, and reopens via
        /// PoolIDChanged(false) so grid filters stay. It then re-selects by Id, refreshes the list
        /// and restores the layout. Ids are used because the reload creates new objects; an Id of 0
        /// means nothing saved was selected and nothing is restored.
        /// </summary>
        private void RefreshScreen()
        {
            CheckInView.GetInstance().SaveGridSettings();

            long savedSelectedPoolAttendance = 0;
            long savedSelectedPoolGroup = 0;
            bool savedSelectedPoolGroupALL = false;
            if (SelectedPoolGroup != null)
            {
                savedSelectedPoolGroup = SelectedPoolGroup.Id;
                savedSelectedPoolGroupALL = SelectedPoolGroup.ALL;
            }
            if (SelectedPoolAttendance != null)
            {
                savedSelectedPoolAttendance = SelectedPoolAttendance.Id;
            }
            // PoolIDChanged saves first and may choose a default attendance through
            // CheckForDefaultingAttendanceDate; the restore below overrides that choice with the
            // recorded one.
            PoolIDChanged(false);

            if (savedSelectedPoolGroup != 0)
            {
                foreach (PoolGroup item in PoolGroups)
                {
                    if (savedSelectedPoolGroupALL)
                    {
                        if (item.ALL)
                        {
                            SelectedPoolGroup = item;
                            break;
                        }
                    }
                    else
                    {

                        if (item.Id == savedSelectedPoolGroup)
                        {
                            SelectedPoolGroup = item;
                            break;
                        }
                    }
                }
            }

            if (savedSelectedPoolAttendance != 0)
            {
                foreach (PoolAttendance item in SelectedPool.PoolAttendances)
                {
                    if (item.Id == savedSelectedPoolAttendance)
                    {
                        SelectedPoolAttendance = item;
                        break;
                    }
                }
            }
            this.RefreshList();
            CheckInView.GetInstance().LoadGridSettings();
        }

        public ICommand RefreshListCommand
        {
            get
            {
                return new DelegateCommand(new Action(RefreshList));
            }
        }
        /// <summary>
        /// Rebuilds the juror grid for the current group and attendance. It does nothing while a
        /// pool, group or attendance assignment is in progress, so a half-set state is never used.
        /// Setting PoolJurors to null raises its change notification, and the binding's next read
        /// rebuilds the list.
        /// </summary>
        private void RefreshList()
        {
            if (_loading == true || _settingPoolGroup == true || _settingPoolAttendance == true)
                return;

            if (SelectedPool != null)
            {
                SelectedPool.SelectedGroupForMetric = this.SelectedPoolGroup;
                SelectedPool.SelectedAttendanceForMetric = this.SelectedPoolAttendance;
                SelectedPool.AllowNonCheckedInJurorsOnPanelForMetric = Singleton.Setting.AllowNonCheckedInJurorsOnPanel;
            }
            PoolJurors = null;
        }

        public string CheckInBarCodeId
        {
            get
            {
                return _checkInBarCodeId;
            }
            set
            {
                _checkInBarCodeId = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CheckInBarCodeId"));
            }
        }

        public ICommand CheckInByBarcodeIDCommmand
        {
            get
            {
                return new DelegateCommand(new Action(CheckInByBarcodeID));
            }
        }

        /// <summary>
        /// Lets the user type a debit card ID for the selected juror by hand. Jurors who are not
        /// checked in, or already paid, are skipped. The ID is checked for use by another juror,
        /// then saved on the pool juror with a history entry.
        /// </summary>
        public void EditDebitCardID()
        {
            if (SelectedPoolJuror == null)
                return;
            if (SelectedPoolJuror.IsNotCheckedInOrIsPaid)
                return;

            string s = Singleton.InputBox("Debit Card ID", "Enter the Debit Card ID", SelectedPoolJuror.DebitCardID);
            // An empty answer aborts unless the user explicitly cleared the box, as reported by
            // Singleton.ClearedInputBox. In that case the empty, trimmed value is saved so the
            // card is unlinked.
            if (s.IsEmpty() && Singleton.ClearedInputBox == false)
                return;
            List<PoolJuror> pjs = ServiceLocator.VenireService.GetPoolJurorsFromDebitCardId(s.NullSafeTrim());
            // Records that carry the card ID but belong to the same juror, for example in another
            // pool, are allowed. A record with a positive juror ID that differs blocks the link.
            // Example: the card is found on juror 40 in pool 7 while juror 12 is selected, so the
            // message names juror 40 and pool 7 and nothing is saved.
            if (pjs != null && pjs.Count > 0 && pjs.Any(t => t.JurorId.GetValueOrDefault() > 0 && t.JurorId.GetValueOrDefault() != SelectedPoolJuror.JurorId.GetValueOrDefault()))
            {
                PoolJuror pjw = pjs.FirstOrDefault(t => t.JurorId.GetValueOrDefault() > 0 && t.JurorId.GetValueOrDefault() != SelectedPoolJuror.JurorId.GetValueOrDefault());
                _messageBoxService.Show(string.Format("Debit Card ID Already In Use by Juror ID: {0} on Pool: {1}", pjw.JurorId.GetValueOrDefault(), pjw.PoolId.GetValueOrDefault()), "Debit Card ID Already In Use");
                return;
            }


            SelectedPoolJuror.DebitCardID = s.NullSafeTrim();
            // The service returns a new copy, which becomes the selection. That assignment also
            // turns debit card listening off and scrolls the grid to the juror.
            SelectedPoolJuror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(SelectedPoolJuror);
            AddJurorHistory(SelectedPoolJuror, "Linked Debit Card", "Debit Card ID = " + s, true);
        }

        /// <summary>
        /// Handles Enter in the scan box in one of two modes. In debit card mode, armed after a
        /// check-in, the scanned value is linked to the selected juror as a card ID. Otherwise the
        /// value is looked up in the open pool and the juror is checked in, or is offered for
        /// adding when they belong to another pool. Nothing happens when no pool is open.
        /// </summary>
        private void CheckInByBarcodeID()
        {
            if (SelectedPool == null)
                return;

            if (_listenForDebitCard)
            {
                //not checking in, linking a debitcardid to a juror
                if (SelectedPoolJuror == null)
                {
                    _messageBoxService.Show("Juror not selected, Select a juror to link the debit card id with and try again", "Juror Not Selected");
                    CheckInBarCodeId = "";
                }
                else
                {
                    // Uses the same duplicate rule as EditDebitCardID: a card already tied to a
                    // different juror is refused, and the scan box and label are reset so the next
                    // scan is a normal lookup again.
                    List<PoolJuror> pjs = ServiceLocator.VenireService.GetPoolJurorsFromDebitCardId(CheckInBarCodeId.NullSafeTrim());
                    if (pjs != null && pjs.Count > 0 && pjs.Any(t => t.JurorId.GetValueOrDefault() > 0 && t.JurorId.GetValueOrDefault() != SelectedPoolJuror.JurorId.GetValueOrDefault()))
                    {
                        PoolJuror pjw = pjs.FirstOrDefault(t => t.JurorId.GetValueOrDefault() > 0 && t.JurorId.GetValueOrDefault() != SelectedPoolJuror.JurorId.GetValueOrDefault());
                        _messageBoxService.Show(string.Format("Debit Card ID Already In Use by Juror ID: {0} on Pool: {1}", pjw.JurorId.GetValueOrDefault(), pjw.PoolId.GetValueOrDefault()), "Debit Card ID Already In Use");
                        CheckInBarCodeId = "";
                        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("LookupField"));
                        return;
                    }


                    SelectedPoolJuror.DebitCardID = CheckInBarCodeId.NullSafeTrim();
                    SelectedPoolJuror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(SelectedPoolJuror);
                    AddJurorHistory(SelectedPoolJuror, "Linked Debit Card", "Debit Card ID = " + CheckInBarCodeId, true);

                    CheckInBarCodeId = "";
                    _listenForDebitCard = false;
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("LookupField"));
                }
            }
            else
            {
                // A value that is not a number leaves id at 0; it is used only for the service
                // fallbacks below, while the pool lookups use the raw text.
                Int64 id = 0;
                Int64.TryParse(CheckInBarCodeId, out id);

                PoolJuror juror = null;
                // CheckinLookupUseJurorId decides whether the scanned text is read as a juror ID
                // or as a barcode; both lookups also accept a driver's licence number.
                if (Singleton.Setting.CheckinLookupUseJurorId)
                    juror = SelectedPool.GetJurorByJurorIdORDLNumber(CheckInBarCodeId);
                else
                    juror = SelectedPool.GetJurorByBarCodeORDLNumber(CheckInBarCodeId);

                // When the juror is not in the open pool, the number is tried against the service.
                // It is read as a Juror Id when CheckinLookupUseJurorId is on and as a PoolJuror
                // Id otherwise. A hit goes to BrowseJuror, which offers to add the juror to this
                // pool; a miss shows the Not Found message.
                if (juror == null || juror.Id <= 0)
                {
                    //If JurorID is on then see if a juror was found yet.
                    if (Singleton.Setting.CheckinLookupUseJurorId)
                    {
                        Juror jt = ServiceLocator.JurorService.ById(id);
                        if (jt != null && jt.Id > 0)
                        {
                            SearchJurorsParms jParms = new SearchJurorsParms();
                            jParms.JurorID = jt.Id;
                            this.BrowseJuror(jParms);
                            return;
                        }
                    }
                    else
                    {
                        PoolJuror pjt = ServiceLocator.PoolJurorService.ById(id);
                        if (pjt != null && pjt.Id > 0)
                        {
                            SearchJurorsParms jParms = new SearchJurorsParms();
                            jParms.JurorID = pjt.JurorId.GetValueOrDefault();
                            jParms.PoolJurorID = pjt.Id;
                            this.BrowseJuror(jParms);
                            return;
                        }
                    }

                    _messageBoxService.Show(LookupField + ": " + CheckInBarCodeId + " Not Found", "Invalid " + LookupField);
                }
                else
                {
                    // Selecting before checking in matters: CheckInJuror uses the selected juror
                    // when rolling back through ToggleCheckin.
                    SelectedPoolJuror = juror;
                    CheckInJuror(juror, true, true, true);
                    // Arms debit card listening only after CheckInJuror, because CheckInJuror
                    // reselects the juror on barcode scans and any SelectedPoolJuror assignment
                    // clears the flag. Employer-paid jurors are skipped when
                    // SkipDebitCardReadIfEmployeerPaid is on.
                    if (PayWithDebitCard)
                    {
                        if (Singleton.Setting.SkipDebitCardReadIfEmployeerPaid == false || SelectedPoolJuror.EmployeerPaid.GetValueOrDefault() == false)
                        {
                            _listenForDebitCard = true;
                            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("LookupField"));
                        }
                    }
                }
            }

        }

        public ICommand ListenDebitCardOffCommand
        {
            get
            {
                return new DelegateCommand(new Action(ListenDebitCardOff));
            }
        }

        /// <summary>
        /// Leaves debit card mode and refreshes the lookup label back to Juror ID or Barcode ID.
        /// </summary>
        private void ListenDebitCardOff()
        {
            _listenForDebitCard = false;
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("LookupField"));
        }

        public ICommand CheckOutByBarcodeIDCommand
        {
            get
            {
                return new DelegateCommand(new Action(CheckOutByBarcodeID));
            }
        }

        /// <summary>
        /// Checks out a scanned juror by stamping the current time as the per-day checkout and
        /// marking the juror inactive. The row is found in the open pool with the same lookup rule
        /// as check-in. The selected attendance must hold an attendance row for the juror,
        /// otherwise the checkout is refused. The checkout info is then pushed to that row, the
        /// pool juror is saved and a history entry is added.
        /// </summary>
        private void CheckOutByBarcodeID()
        {
            if (SelectedPool == null)
                return;

            Int64 id = 0;
            Int64.TryParse(CheckOutBarCodeId, out id);

            PoolJuror juror = null;
            if (Singleton.Setting.CheckinLookupUseJurorId)
                juror = SelectedPool.GetJurorByJurorIdORDLNumber(CheckOutBarCodeId);
            else
                juror = SelectedPool.GetJurorByBarCodeORDLNumber(CheckOutBarCodeId);

            if (juror == null || juror.Id <= 0)
            {
                _messageBoxService.Show(LookupField + ": " + CheckOutBarCodeId + " Not Found", "Invalid " + LookupField);
                CheckOutBarCodeId = "";
                return;
            }
            SelectedPoolJuror = juror;
            SelectedPoolJuror.CheckoutDatePerDay = DateTime.Now;
            SelectedPoolJuror.Active = false;

            // Reads SelectedPoolAttendance without a null check, so an attendance date must be
            // selected before a checkout scan.
            PoolAttendanceJuror paj = SelectedPoolAttendance.PoolAttendanceJurors.FirstOrDefault(t => t.PoolJurorId.GetValueOrDefault() == SelectedPoolJuror.Id);
            if (paj == null)
            {
                _messageBoxService.Show("Cannot checkout a juror that was not checked in", "Cannot Checkout");
                CheckOutBarCodeId = "";
                return;
            }
            // Checkout info is pushed through the attendance row only when that row points at a
            // real pool juror Id.
            if (paj.PoolJurorId.GetValueOrDefault() > 0)
            {
                ServiceLocator.VenireService.UpdateCheckoutInfoOnJuror(paj);
            }

            ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(SelectedPoolJuror);

            // CheckoutDatePerDay is compared with DateTime.MinValue so a null value, as produced
            // by the clear option in SetCheckoutDate, is logged as a cleared checkout. A set time
            // is logged in "MM/dd/yyyy hh:mm tt" form, that is a 12-hour time with an AM or PM
            // marker.
            if (SelectedPoolJuror.CheckoutDatePerDay.GetValueOrDefault() == DateTime.MinValue)
            {
                AddJurorHistory(SelectedPoolJuror, "Juror Checked Out Cleared", "Checked Out Time Cleared", true);
            }
            else
            {
                AddJurorHistory(SelectedPoolJuror, "Juror Checked Out", "Checked Out Time: " + SelectedPoolJuror.CheckoutDatePerDay.GetValueOrDefault().ToString("MM/dd/yyyy hh:mm tt"), true);
            }

            CheckOutBarCodeId = "";
        }

        public string CheckOutBarCodeId
        {
            get
            {
                return _checkOutBarCodeId;
            }
            set
            {
                _checkOutBarCodeId = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CheckOutBarCodeId"));
            }
        }

        /// <summary>
        /// Label for the scan box; debit card mode takes priority over the juror ID or barcode
        /// setting.
        /// </summary>
        public string LookupField
        {
            get
            {
                if (_listenForDebitCard)
                    return "Debit Card ID";
                else if (Singleton.Setting.CheckinLookupUseJurorId)
                    return "Juror ID";
                else
                    return "Barcode ID";
            }
        }

        public string CheckoutLookupField
        {
            get
            {
                if (Singleton.Setting.CheckinLookupUseJurorId)
                    return "Checkout: Juror ID";
                else
                    return "Checkout: Barcode ID";
            }
        }

        /// <summary>
        /// The getter builds the grid list lazily from SelectedPool.GetPoolJurors with the selected
        /// group, attendance and checked-in-only flag. It first fills the static JurorStatus.Items
        /// lookup from Singleton. Assigning null is how the rest of the class asks for a rebuild.
        /// The setter recomputes pool metrics only when a non-null list is assigned.
        /// </summary>
        public ObservableCollection<PoolJuror> PoolJurors
        {
            get
            {
                if (_poolJurors == null && SelectedPool != null)
                {
                    JurorStatus.Items = Singleton.JurorStatuses;
                    _poolJurors = SelectedPool.GetPoolJurors(SelectedPoolGroup, SelectedPoolAttendance, ShowCheckInJurorsOnly);
                }
                return _poolJurors;
            }
            set
            {
                _poolJurors = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PoolJurors"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowCheckInJurorsOnly"));
                }
                if (_poolJurors != null && SelectedPool != null)
                {
                    SelectedPool.OnMetricsChanged();
                }
            }
        }

        /// <summary>
        /// Chooses the attendance date to match the selected group. It applies only when a specific
        /// group, not ALL, is selected. When no attendance falls on the group's appearance date,
        /// the new-date dialog opens. When one does but that date is before today, the attendance
        /// with the latest date is chosen instead. Example: a group appearing yesterday, with
        /// attendances yesterday and today, ends on today's attendance.
        /// </summary>
        private void CheckForDefaultingAttendanceDate()
        {
            if (SelectedPool == null)
            {
                return;
            }

            if (SelectedPoolGroup != null && SelectedPoolGroup.ALL == false)
            {
                if (SelectedPool.PoolAttendances.Any(t => t.AttendanceDate.GetValueOrDefault().Date == SelectedPoolGroup.AppearanceDate.GetValueOrDefault().Date) == false)
                {
                    NewAttendanceDate();
                }
                else
                {
                    SelectedPoolAttendance = SelectedPool.PoolAttendances.FirstOrDefault(t => t.AttendanceDate.GetValueOrDefault().Date == SelectedPoolGroup.AppearanceDate.GetValueOrDefault().Date);
                    if (SelectedPoolAttendance.AttendanceDate.GetValueOrDefault().Date < DateTime.Now.Date)
                    {
                        SelectedPoolAttendance = SelectedPool.PoolAttendances.OrderByDescending(t => t.AttendanceDate.GetValueOrDefault()).First();
                    }
                }
            }
        }

        public ObservableCollection<PoolGroup> PoolGroups
        {
            get
            {
                return _poolGroups;
            }
            set
            {
                _poolGroups = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PoolGroups"));
            }
        }

        /// <summary>
        /// Uses the first entry of PoolTypes as the pool type; with no pool types the pool is left
        /// unchanged.
        /// </summary>
        private void SetDefaultPoolType()
        {
            if (PoolTypes.Count > 0)
            {
                SelectedPool.PoolTypeId = PoolTypes[0].Id;
            }
        }

        public ICommand DeletePoolCommand
        {
            get
            {
                return new DelegateCommand(new Action(DeletePool));
            }
        }

        /// <summary>
        /// Deletes the pool on the server only when it has been saved (Id above 0), then clears the
        /// screen either way.
        /// </summary>
        private void DeletePool()
        {
            if (SelectedPool == null)
                return;
            try
            {
                IsBusy = true;
                DoEvents();

                if (SelectedPool.Id > 0)
                    ServiceLocator.PoolService.Delete(SelectedPool);
                SelectedPool = null;
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand BrowsePoolCommand
        {
            get
            {
                return new DelegateCommand(new Action(BrowsePool));
            }
        }
        
        /// <summary>
        /// Saves the current pool, then lets the user pick another. A cancelled search or a
        /// non-positive PoolID keeps the current pool. Otherwise the old pool is cleared, the new
        /// one is loaded, an attendance date is defaulted and the metrics inputs are set before the
        /// list refreshes.
        /// </summary>
        private void BrowsePool()
        {
            Save();
            SearchPoolsParms searchParms = NavigationController.ShowSearchPoolsWindow();
            if (searchParms == null || searchParms.PoolID <= 0)
                return;
            // Clearing first runs the SelectedPool setter on null, which detaches the old pool's
            // message handler and resets group, attendance and juror list before the load.
            SelectedPool = null;
            OpenPool(searchParms.PoolID);

            CheckForDefaultingAttendanceDate();

            if (SelectedPool != null)
            {
                SelectedPool.SelectedGroupForMetric = this.SelectedPoolGroup;
                SelectedPool.SelectedAttendanceForMetric = this.SelectedPoolAttendance;
                SelectedPool.AllowNonCheckedInJurorsOnPanelForMetric = Singleton.Setting.AllowNonCheckedInJurorsOnPanel;
                SelectedPool.OnMetricsChanged();
            }
            RefreshList();
        }

        /// <summary>
        /// Opens a pool for the kiosk. It selects the ALL group when one exists and makes sure an
        /// attendance is selected before showing the kiosk window. When the pool has no attendance
        /// on its start date, a new attendance is created dated today rather than on the start
        /// date.
        /// </summary>
        private void OpenPoolKiosk(long id)
        {
            OpenPool(id);
            if (PoolGroups.Any(t => t.ALL))
            {
                SelectedPoolGroup = PoolGroups.FirstOrDefault(t => t.ALL);
            }
            if (SelectedPool.PoolAttendances.Any(t => t.AttendanceDate.GetValueOrDefault().Date == SelectedPool.StartDate.GetValueOrDefault().Date)==false)
            {
                DateTime newDate = DateTime.Now;
                // Another client may have added today's attendance since this pool was loaded, so
                // the server list is checked first and the screen reloads instead of adding a
                // second row for the day.
                List<PoolAttendance> pas = ServiceLocator.VenireService.GetBasicAttendancesForPool(SelectedPool.Id);
                foreach (PoolAttendance item in pas)
                {
                    if (item.AttendanceDate.GetValueOrDefault().Date == newDate.Date)
                    {
                        _messageBoxService.Show("Attendance for this day was just added by someone else.\n\nThis pool will re-open to see the added attendance date.", "Cannot Add Day");
                        RefreshScreen();
                        return;
                    }
                }
                var attendance = PoolAttendance.CreateNew(SelectedPool, newDate.Date, ShowPartialDays);
                attendance.PoolId = SelectedPool.Id;
                attendance = ServiceLocator.PoolAttendanceService.ModifyAndUpdateDBCopy(attendance);
                // After saving, the server list is read again. When another row for the same day
                // has a lower Id, that row wins, this row is deleted and the screen reloads
                // without showing the kiosk. Example: client A saves row 501 and client B saves
                // row 502 for the same day; B sees 501 < 502 and deletes 502, while A keeps 501.
                pas = ServiceLocator.VenireService.GetBasicAttendancesForPool(SelectedPool.Id);
                foreach (PoolAttendance item in pas.Where(t => t.Id != attendance.Id))
                {
                    if (item.AttendanceDate.GetValueOrDefault().Date == newDate.Date && item.Id < attendance.Id)
                    {
                        ServiceLocator.PoolAttendanceService.Delete(attendance);
                        _messageBoxService.Show("Attendance for this day was just added by someone else.\n\nThis pool will re-open to see the added attendance date.", "Cannot Add Same Day");
                        RefreshScreen();
                        return;
                    }
                }
                SelectedPoolAttendance = attendance;
                RefreshList();
 
            }
            else
            {
                // When the start-date attendance exists but lies in the past, the latest
                // attendance is used instead, as in CheckForDefaultingAttendanceDate.
                SelectedPoolAttendance = SelectedPool.PoolAttendances.FirstOrDefault(t => t.AttendanceDate.GetValueOrDefault().Date == SelectedPool.StartDate.GetValueOrDefault().Date);
                if (SelectedPoolAttendance.AttendanceDate.GetValueOrDefault().Date < DateTime.Now.Date)
                {
                    SelectedPoolAttendance = SelectedPool.PoolAttendances.OrderByDescending(t => t.AttendanceDate.GetValueOrDefault()).First();
                }
            }
            ShowKiosk();
        }

        /// <summary>
        /// Loads a pool by Id with the busy indicator showing, and logs how long it took. It fills
        /// moved-juror descriptions, sets the pool's metric inputs from the current selections and
        /// settings, and asks the check-in grid to clear its filters. A null result leaves
        /// SelectedPool null without a message.
        /// </summary>
        private void OpenPool(long Id)
        {
            try
            {
                IsBusy = true;
                DoEvents();

                DateTime startTime = DateTime.Now;

                TraceLogging.LogInfo(String.Format("Open Pool Start Id={0}", Id));
                SelectedPool = ServiceLocator.PanelManagementService.GetPool(Id);
                // Assigning null does not leave the screen without a group: the SelectedPoolGroup
                // getter picks a default on its next read.
                SelectedPoolGroup = null;
                SelectedPoolAttendance = null;
                UpdateMovedJurorDesc();
                if (SelectedPool != null)
                {
                    SelectedPool.SelectedGroupForMetric = this.SelectedPoolGroup;
                    SelectedPool.SelectedAttendanceForMetric = this.SelectedPoolAttendance;
                    SelectedPool.AllowNonCheckedInJurorsOnPanelForMetric = Singleton.Setting.AllowNonCheckedInJurorsOnPanel;
                    SelectedPool.OnMetricsChanged();
                }
                this.GetEvent<ClearGridFilters>().Publish(GridToClear.Checkin);

                DateTime endTime = DateTime.Now;
                TimeSpan ts = endTime.Subtract(startTime);

                // Arguments are reordered by the placeholders so milliseconds print first.
                // Example: a span of 1500 ms logs as "OpenPool Time: 1500 Miliseconds  (1.5
                // Seconds)  (0.025 Minutes)".
                string s = String.Format(" OpenPool Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", ts.TotalSeconds, ts.TotalMilliseconds, ts.TotalMinutes);
                TraceLogging.LogInfo("Open Pool End");
                TraceLogging.LogInfo(s);
                TraceLogging.LogInfo("");

            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Fills in the descriptions of the pools a juror was moved from or to, for the grid. It
        /// runs only when ShowPoolDescriptionInGrid is on. Pool descriptions are cached by Id for
        /// this call, so thirty jurors moved from the same pool cost one PoolService lookup. An Id
        /// that returns no pool is not cached and is looked up again for the next juror.
        /// </summary>
        private void UpdateMovedJurorDesc()
        {
            if (SelectedPool == null)
                return;
            if (Singleton.Setting.ShowPoolDescriptionInGrid == false)
                return;

            Dictionary<long, string> foundPools = new Dictionary<long, string>();
            foreach (PoolJuror pj in SelectedPool.PoolJurors.Where(t => t.MovedFromPoolId.GetValueOrDefault() > 0 || t.MovedToPoolId.GetValueOrDefault() > 0))
            {
                long l = 0;
                l = pj.MovedFromPoolId.GetValueOrDefault();
                if (l > 0)
                {
                    if (foundPools.ContainsKey(l))
                        pj.MovedFromToPoolDesc = foundPools[l];
                    else
                    {
                        Pool p = ServiceLocator.PoolService.ById(l);
                        if (p != null)
                        {
                            pj.MovedFromToPoolDesc = p.Description;
                            foundPools.Add(l, p.Description);
                        }
                    }
                }
                l = pj.MovedToPoolId.GetValueOrDefault();
                if (l > 0)
                {
                    if (foundPools.ContainsKey(l))
                        pj.MovedToPoolDesc = foundPools[l];
                    else
                    {
                        Pool p = ServiceLocator.PoolService.ById(l);
                        if (p != null)
                        {
                            pj.MovedToPoolDesc = p.Description;
                            foundPools.Add(l, p.Description);
                        }
                    }

                }


            }




        }

        /// <summary>
        /// The setter resets all pool-dependent state in order. _loading is set first so
        /// RefreshList ignores the cascade, and the PoolMessage handler is moved from the old pool
        /// to the new one. Then group and attendance are cleared, ID text and report parameters are
        /// updated, and the group list is rebuilt. Finally the juror cache and printed-checkin list
        /// are cleared and debit card listening stops. Assigning null leaves Singleton.PoolID at
        /// its previous value.
        /// </summary>
        public Pool SelectedPool
        {
            get
            {
                return _selectedPool;
            }
            set
            {
                _loading = true;
                // The handler is removed from the outgoing pool so messages from an old pool no
                // longer reach this screen's processing text.
                if (_selectedPool != null)
                    _selectedPool.PoolMessage -= new Pool.PoolMessageHandler(DisplayMessage);
                if (value != null)
                    value.PoolMessage += new Pool.PoolMessageHandler(DisplayMessage);

                _selectedPool = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedPool"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CanEditPool"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PoolJurors"));
                }
                SelectedPoolGroup = null;
                SelectedPoolAttendance = null;
                _loading = false;

                if (_selectedPool == null)
                    ID = "";
                else
                    ID = _selectedPool.Id.ToString();

                //set needed report parameters
                if (_selectedPool != null)
                {
                    this.GetEvent<UpdateReportParms>().Publish(new ReportParms("", "poolid", _selectedPool.Id.ToString(), false, false, false, false));
                    Singleton.PoolID = _selectedPool.Id;
                }

                SetupPoolGroupsAndAttendances();
                PoolJurors = null;
                _checkinsprinted = null;
                if (_listenForDebitCard)
                {
                    ListenDebitCardOff();
                }
            }
        }

        public ICommand ToggleShowAllGroupsCommand
        {
            get
            {
                return new DelegateCommand(new Action(ToggleShowAllGroups));
            }
        }

        /// <summary>
        /// Flips whether called-off groups are listed and rebuilds the group list; the group
        /// selection is reset by that rebuild.
        /// </summary>
        private void ToggleShowAllGroups()
        {
            _showAllGroups = !_showAllGroups;
            SetupPoolGroupsAndAttendances();
        }

        /// <summary>
        /// Builds PoolGroups for the open pool. When HideCalledOffJurors is on and _showAllGroups
        /// is off, groups called off by phone are left out. A synthetic ALL item is put first when
        /// more than one group remains. Exactly one group is selected automatically; otherwise the
        /// selection is null so the getter's default applies. Example: three groups with one called
        /// off gives ALL plus two groups and no selection; a single group gives just that group,
        /// selected.
        /// </summary>
        private void SetupPoolGroupsAndAttendances()
        {
            if (_selectedPool == null)
            {
                PoolGroups = null;
                SelectedPoolGroup = null;
            }
            else
            {
                PoolGroups = new ObservableCollection<PoolGroup>();
                if (Singleton.Setting.HideCalledOffJurors == true && _showAllGroups == false)
                {
                    int count = _selectedPool.PoolGroups.Count(t => t.CalledOffByPhone.GetValueOrDefault() == false);
                    if (count > 1)
                        PoolGroups.Add(PoolGroup.GetItemForAllPoolGroup());
                    foreach (PoolGroup pg in _selectedPool.PoolGroups.Where(t => t.CalledOffByPhone.GetValueOrDefault() == false))
                    {
                        PoolGroups.Add(pg);
                    }
                }
                else
                {
                    int count = _selectedPool.PoolGroups.Count;
                    if (count > 1)
                        PoolGroups.Add(PoolGroup.GetItemForAllPoolGroup());
                    foreach (PoolGroup pg in _selectedPool.PoolGroups)
                    {
                        PoolGroups.Add(pg);
                    }
                }

                if (PoolGroups.Count == 1)
                {
                    SelectedPoolGroup = PoolGroups[0];
                }
                else
                {
                    SelectedPoolGroup = null;
                }
            }
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("MetricWidth"));
            }
        }

        /// <summary>
        /// PoolGroups.Count includes the ALL item, so two real groups give a count of 3. The
        /// metrics are hidden with no list, with one or fewer entries, or when ALL is selected.
        /// </summary>
        public bool ShowGroupMetrics
        {
            get
            {
                if (PoolGroups == null || PoolGroups.Count <= 1 || (SelectedPoolGroup != null && SelectedPoolGroup.ALL))
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Width for the metrics area: 449 when group metrics show, otherwise 242.
        /// </summary>
        public long MetricWidth
        {
            get
            {
                if (ShowGroupMetrics)
                    return 449;
                else
                    return 242;
            }
        }

        public bool PoolJurorSelected
        {
            get
            {
                if (SelectedPoolJuror == null)
                    return false;
                else
                    return true;
            }
        }

        public bool PoolJurorNotSelected
        {
            get
            {
                return !PoolJurorSelected;
            }
        }

        public bool PoolJurorAndAttendanceDateSelected
        {
            get
            {
                return PoolJurorSelected && AttendanceSelected;

            }
        }

        public bool PoolJurorAndAttendanceDateNotSelected
        {
            get
            {
                return !PoolJurorAndAttendanceDateSelected;

            }
        }

        /// <summary>
        /// Beyond storing the juror, the setter refreshes the juror-dependent enable flags and
        /// cancels debit card listening, even when the same juror is assigned again. It then
        /// scrolls the check-in grid to the juror through the view's static instance, and any
        /// exception from that scroll is ignored so the selection still succeeds.
        /// </summary>
        public PoolJuror SelectedPoolJuror
        {
            get
            {
                return _selectedPoolJuror;
            }
            set
            {
                _selectedPoolJuror = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedPoolJuror"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PoolJurorSelected"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PoolJurorNotSelected"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PoolJurorAndAttendanceDateSelected"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PoolJurorAndAttendanceDateNotSelected"));
                }
                _listenForDebitCard = false;
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("LookupField"));

                try
                {
                    if(SelectedPoolJuror!=null)
                        CheckInView.GetInstance().SearchResultsGrid.ScrollIntoView(SelectedPoolJuror);
                }
                catch
                {

                }

            }
        }

        /// <summary>
        /// The getter creates an empty collection when none is set, so callers can clear and add to
        /// it without a null check.
        /// </summary>
        public ObservableCollection<PoolJuror> SelectedPoolJurors
        {
            get
            {
                if (_selectedPoolJurors == null)
                {
                    _selectedPoolJurors = new ObservableCollection<PoolJuror>();
                }
                return _selectedPoolJurors;
            }
            set
            {
                _selectedPoolJurors = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedPoolJurors"));
                }
            }
        }

        /// <summary>
        /// The getter picks a default group when none is set and the pool has groups. It starts
        /// from the first group, then takes the lowest-numbered group appearing today. When the
        /// pick's appearance date is before today, the group with the latest appearance date is
        /// used instead. Candidates come from the pool's own group list, not PoolGroups, so ALL is
        /// never the default. Example: groups appearing Monday and Wednesday, viewed on Thursday,
        /// give the Wednesday group.
        /// </summary>
        public PoolGroup SelectedPoolGroup
        {
            get
            {
                if (_selectedPoolGroup == null && SelectedPool != null && SelectedPool.PoolGroups != null && SelectedPool.PoolGroups.Count > 0)
                {
                    _selectedPoolGroup = SelectedPool.PoolGroups.ElementAt(0);
                    foreach (PoolGroup pg in SelectedPool.PoolGroups.OrderBy(t => t.GroupNumber.GetValueOrDefault()))
                    {
                        if (pg.AppearanceDate.GetValueOrDefault().Date == DateTime.Now.Date)
                        {
                            _selectedPoolGroup = pg;
                            break;
                        }
                    }
                    if (_selectedPoolGroup != null)
                    {
                        if (_selectedPoolGroup.AppearanceDate.GetValueOrDefault() < DateTime.Now.Date)
                        {
                            foreach (PoolGroup pg in SelectedPool.PoolGroups.OrderByDescending(t => t.AppearanceDate.GetValueOrDefault()))
                            {
                                _selectedPoolGroup = pg;
                                break;
                            }
                        }
                    }
                    // The default choice is also pushed into the pool's metric group and published
                    // as the poolgroupnumber report parameter, just as the setter does.
                    SelectedPool.SelectedGroupForMetric = _selectedPoolGroup;
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedPoolGroup"));

                    //set needed report parameters
                    if (_selectedPoolGroup != null)
                    {

                        this.GetEvent<UpdateReportParms>().Publish(new ReportParms("", "poolgroupnumber", _selectedPoolGroup.GroupNumber.GetValueOrDefault().ToString(), false, false, false, false));
                        Singleton.PoolGroupNumber = _selectedPoolGroup.GroupNumber.GetValueOrDefault();
                    }
                }
                return _selectedPoolGroup;
            }
            // The setter does not clear the juror list; callers follow it with RefreshList or a
            // list rebuild when the grid must change.
            set
            {
                _settingPoolGroup = true;
                _selectedPoolGroup = value;
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedPoolGroup"));
                _settingPoolGroup = false;

                //set needed report parameters
                if (_selectedPoolGroup != null)
                {
                    this.GetEvent<UpdateReportParms>().Publish(new ReportParms("", "poolgroupnumber", _selectedPoolGroup.GroupNumber.GetValueOrDefault().ToString(), false, false, false, false));
                    Singleton.PoolGroupNumber = _selectedPoolGroup.GroupNumber.GetValueOrDefault();
                }

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("MetricWidth"));
                }
            }
        }

        /// <summary>
        /// Copied once from Singleton.PoolTypes on first read, so pool types changed later are not
        /// picked up by this instance.
        /// </summary>
        public ObservableCollection<PoolType> PoolTypes
        {
            get
            {
                if (_poolTypes == null)
                    _poolTypes = new ObservableCollection<PoolType>(Singleton.PoolTypes);
                return _poolTypes;
            }
        }

        /// <summary>
        /// Only GL accounts whose DonateAccount flag is true are offered, for choosing the
        /// donate-to account.
        /// </summary>
        public ObservableCollection<GLNumber> GLNumbers
        {
            get
            {
                if (_glNumbers == null)
                    _glNumbers = new ObservableCollection<GLNumber>(Singleton.GLNumbers.Where(t => t.DonateAccount.GetValueOrDefault()));
                return _glNumbers;
            }
        }

        public ICommand UpdateEndDateCommand
        {
            get
            {
                return new DelegateCommand(new Action(UpdateEndDate));
            }
        }
        /// <summary>
        /// Sets the end date to four days after the start date; a Monday start gives a Friday end.
        /// It is ignored while a pool is loading, and a missing start date counts as
        /// DateTime.MinValue.
        /// </summary>
        private void UpdateEndDate()
        {
            if (SelectedPool == null || _loading == true)
                return;


            SelectedPool.EndDate = SelectedPool.StartDate.GetValueOrDefault().AddDays(4);

        }

        /// <summary>
        /// Saves, switches to the Reports workspace and publishes a report request with the given
        /// parameter. A jurorid child parameter is always added. With selelctedJurors set it holds
        /// the selected jurors' IDs joined by commas, for example "101,205"; otherwise it holds an
        /// empty string.
        /// </summary>
        private void ShowReport(string programcontrol, string param, string value, bool selelctedJurors = false)
        {
            try
            {
                IsBusy = true;
                Save();
                NavigationController.NavigateToWorkspace(Workspace.Reports);

                ReportParms egParm = ReportParms.Create(programcontrol, param, value, false, false, false, false);
                if (selelctedJurors)
                {
                    egParm.ChildParms = new List<ReportParms>();
                    string jurorids = "";
                    foreach (PoolJuror p in SelectedPoolJurors)
                    {
                        if (!jurorids.IsEmpty())
                            jurorids += ",";
                        jurorids += p.JurorId.GetValueOrDefault().ToString();
                    }
                    egParm.ChildParms.Add(ReportParms.Create(programcontrol, "jurorid", jurorids, false, false, true, true));
                }
                else
                {
                    egParm.ChildParms = new List<ReportParms>();
                    egParm.ChildParms.Add(ReportParms.Create(programcontrol, "jurorid", "", false, false, true, true));
                }
                this.GetEvent<OpenReportWithParms>().Publish(egParm);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand PrintSummonsCommand
        {
            get
            {
                return new DelegateCommand(new Action(PrintSummons));
            }
        }

        /// <summary>
        /// The report to run is chosen for the pool's type by
        /// Singleton.GetReportProgramControlForPoolType with the "summons" key; PrintVenireList
        /// does the same with "venirelist".
        /// </summary>
        private void PrintSummons()
        {
            if (SelectedPool == null)
            {
                _messageBoxService.Show("A Pool must be open to run this report", "Pool Not Open");
                return;
            }
            ShowReport(Singleton.GetReportProgramControlForPoolType(SelectedPool, "summons"), "poolid", SelectedPool.Id.ToString(), false);
        }

        public ICommand PrintVenireListCommand
        {
            get
            {
                return new DelegateCommand(new Action(PrintVenireList));
            }
        }
        private void PrintVenireList()
        {
            if (SelectedPool == null)
            {
                _messageBoxService.Show("A Pool must be open to run this report", "Pool Not Open");
                return;
            }
            ShowReport(Singleton.GetReportProgramControlForPoolType(SelectedPool, "venirelist"), "poolid", SelectedPool.Id.ToString(), false);
        }

        public ICommand ShowJurorCommand
        {
            get
            {
                return new DelegateCommand(new Action(ShowJuror));
            }
        }

        /// <summary>
        /// Saves, then opens the juror admin workspace for the selected pool juror by publishing
        /// OpenJuror with the juror, pool-juror and pool IDs.
        /// </summary>
        public void ShowJuror()
        {
            if (SelectedPoolJuror == null)
                return;
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Admin_Jurors);
            this.GetEvent<OpenJuror>().Publish(OpenJurorParm.Create(SelectedPoolJuror.Juror.Id, SelectedPoolJuror.Id, SelectedPoolJuror.PoolId.GetValueOrDefault(), 0, 0));
        }

        public ICommand BrowseJurorCommand
        {
            get
            {
                return new DelegateCommand(new Action(BrowseJuror));
            }
        }
        private void BrowseJuror()
        {
            BrowseJuror(null);
        }

        /// <summary>
        /// Finds a juror by search dialog or by the given parameters. A juror already in the open
        /// pool is checked in and selected. Otherwise the juror's latest pool records are read,
        /// those already moved out are dropped and the remaining pools are listed for a yes/no
        /// question. With one candidate pool, a typed "Add" confirmation follows through
        /// OnPromptClosed; with several, a pool picker chooses the source before AddJurorToPool
        /// runs.
        /// </summary>
        private void BrowseJuror(SearchJurorsParms jParms)
        {
            SearchJurorsParms searchParms = null;
            if (jParms == null)
                searchParms = NavigationController.ShowSearchJurorsWindow();
            else
                searchParms = jParms;
            if (searchParms.JurorID > 0)
            {
                foreach (PoolJuror juror in this.SelectedPool.PoolJurors)
                {
                    if (juror.JurorId.GetValueOrDefault() == searchParms.JurorID)
                    {
                        CheckInJuror(juror, true, true);
                        SelectedPoolJuror = juror;
                        return; //already found 
                    }
                }
                List<PoolJuror> pjs = ServiceLocator.JurorManagementService.GetLastPoolJurorsForJuror(searchParms.JurorID);
                // Records with a moved-to pool are removed one at a time, so only pools the juror
                // still belongs to remain as candidates.
                while (pjs.Any(t => t.MovedToPoolId.GetValueOrDefault() > 0))
                {
                    pjs.Remove(pjs.FirstOrDefault(t => t.MovedToPoolId.GetValueOrDefault() > 0));
                }
                if (pjs == null || pjs.Count == 0)
                {
                    _messageBoxService.Show("Juror Not Found in any Pool", "Juror Not Any Pool");
                    return;
                }
                else
                {
                    // Candidate pool IDs are joined with ", ", for example "5, 9", for the
                    // question shown to the user.
                    string pools = "";
                    foreach (PoolJuror poolJuror in pjs)
                    {
                        if (!pools.IsEmpty())
                            pools += ", ";
                        pools += poolJuror.PoolId.GetValueOrDefault();
                    }

                    if (_messageBoxService.Show("Juror Not Found in this Pool, Juror exists in the following Pools:\n" + pools + "\n\nDo you want to add this Juror to this Pool?", "Juror Not In Pool", MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No)
                    {
                        return;
                    }
                    _addJurorID = searchParms.JurorID;
                    // The prompt closes asynchronously, so this path returns at once and the add
                    // continues in OnPromptClosed with the juror and pool saved in the fields.
                    if (pjs.Count == 1)
                    {
                        _addPoolID = pjs[0].PoolId.GetValueOrDefault();
                        DialogParameters d = new DialogParameters();
                        d.Content = "Type the word:  Add\nto confirm adding the Juror to this Pool.";
                        d.Closed += OnPromptClosed;
                        d.Owner = System.Windows.Application.Current.MainWindow;
                        RadWindow.Prompt(d);
                        return;
                    }
                    else
                    {
                        _addPoolID = 0;
                        _messageBoxService.Show("You will now be prompted to choose which Pool to move the Juror From, choose Cancel on the next screen if you change your mind.", "Add Juror to Pool");
                        // The picker is locked to this juror and limited to pools the juror has
                        // not moved out of; a PoolID of 0 from the picker means cancel and nothing
                        // is added.
                        SearchPoolsParms parms = new SearchPoolsParms() { JurorID = searchParms.JurorID, CanChangeJurorID = false, ShowOnlyPoolsJurorsHasNotMoved = true };
                        SearchPoolsParms parms2 = NavigationController.ShowSearchPoolsWindow(parms);
                        if (parms2.PoolID > 0)
                        {
                            _addPoolID = parms2.PoolID;
                            AddJurorToPool();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the add only when the prompt returned text that, after trimming and CompareValue,
        /// equals "add"; a cancelled or empty prompt does nothing.
        /// </summary>
        private void OnPromptClosed(object sender, WindowClosedEventArgs e)
        {
            if (e.PromptResult != null && e.PromptResult.NullSafeTrim() != string.Empty)
            {
                string s = "";
                s = e.PromptResult.NullSafeTrim();
                {
                    if (s.CompareValue() == "add")
                    {
                        AddJurorToPool();
                    }
                }
            }
        }

        /// <summary>
        /// Moves a juror from the pool in _addPoolID into the open pool. A new pool juror is built
        /// from the source record, numbered, saved and logged in history. The source record is then
        /// marked inactive and moved-to, the grid is rebuilt with the new juror selected, and the
        /// juror is checked in. Elapsed time is logged in the same format as OpenPool.
        /// </summary>
        private void AddJurorToPool()
        {
            TraceLogging.LogInfo("AddJurorToPool: Start: jurorid=" + _addJurorID.ToString());
            DateTime startTime = DateTime.Now;
            if (PassesCheckToMovePool(this._addJurorID, this._addPoolID) == false)
            {
                TraceLogging.LogInfo("AddJurorToPool: End - Move Not Allowed");
                return;
            }
            List<PoolJuror> pjs = ServiceLocator.JurorManagementService.GetLastPoolJurorsForJuror(_addJurorID);
            // The source record is the juror's latest record in _addPoolID; the copy steps below
            // read from it without a null check.
            PoolJuror pj = pjs.FirstOrDefault(t => t.PoolId.GetValueOrDefault() == _addPoolID);
            Juror j = ServiceLocator.JurorService.ById(_addJurorID);
            PoolJuror newJuror = PoolJuror.CreateNew(j);
            newJuror.Juror = j;
            newJuror.PoolStartDate = SelectedPool.StartDate;
            newJuror.PoolEndDate = SelectedPool.EndDate;
            newJuror.JurorId = _addJurorID;
            // Employer-paid days are copied from the source record, and the
            // DefaultEmployerPaidDays setting fills in when the source has none.
            newJuror.EmployeerPaidDays = pj.EmployeerPaidDays;
            if (!newJuror.EmployeerPaidDays.HasValue)
            {
                newJuror.EmployeerPaidDays = Singleton.Setting.DefaultEmployerPaidDays;                
            }
            newJuror.EmployeerPaid = pj.EmployeerPaid;
            newJuror.DonatePay = pj.DonatePay;
            newJuror.DonatePayToId = pj.DonatePayToId;
            newJuror.DoesNotWantToReceivePayment = pj.DoesNotWantToReceivePayment;
            newJuror.MovedFromPoolId = _addPoolID;
            newJuror.SentToAddressCheck = true;
            newJuror.Address1 = pj.Address1;
            newJuror.Address2 = pj.Address2;
            newJuror.City = pj.City;
            newJuror.State = pj.State;
            newJuror.Zip = pj.Zip;
            newJuror.Custom1 = pj.Custom1;
            newJuror.Custom2 = pj.Custom2;
            newJuror.Custom3 = pj.Custom3;
            newJuror.DebitCardID = pj.DebitCardID;
            // The excuse fields are recomputed from the new record's own computed properties
            // rather than copied from the source.
            newJuror.Excused = newJuror.IsExcused;
            newJuror.ExcusedNotPaid = newJuror.IsExcusedAndNotPaid;
            newJuror.ExcuseDesc = newJuror.GetExcuseDesc();
            if (newJuror.Excused.GetValueOrDefault())
            {
                newJuror.PoolJurorStatusId = newJuror.StatusId;
            }
            // OrigPoolId keeps the first pool in a chain of moves. Example: a juror moved from 10
            // to 20 has OrigPoolId 10, and moving them from 20 to 30 keeps 10. A first move out of
            // pool 10 sets 10.
            if (pj.OrigPoolId.GetValueOrDefault() == 0)
            {
                newJuror.OrigPoolId = newJuror.MovedFromPoolId;
            }
            else
            {
                newJuror.OrigPoolId = pj.OrigPoolId.GetValueOrDefault();
            }

            // The new juror gets the highest juror number in the pool plus one; with numbers 1 to
            // 57 it becomes 58. It is in the collection during the scan but has no number yet, so
            // it does not change the maximum.
            SelectedPool.PoolJurors.Add(newJuror);
            int highestNumber = 0;
            foreach (PoolJuror ppj in SelectedPool.PoolJurors)
            {
                if (ppj.JurorNumber.GetValueOrDefault() > highestNumber)
                    highestNumber = ppj.JurorNumber.GetValueOrDefault();
            }
            highestNumber++;
            newJuror.JurorNumber = highestNumber;

            newJuror.PoolId = SelectedPool.Id;
            // The unsaved instance is replaced in the pool's collection by the saved copy the
            // service returns.
            PoolJuror unsavedJuror = newJuror;
            newJuror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(newJuror);
            SelectedPool.PoolJurors.Remove(unsavedJuror);
            SelectedPool.PoolJurors.Add(newJuror);
            
            // History is logged on the Juror with the current user's ID. The pool description is
            // included when ShowPoolDescriptionInGrid is on.
            j.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools", "Changed From PoolID: " + this._addPoolID.ToString() + " To Pool " + SelectedPool.Id.ToString() + (Singleton.Setting.ShowPoolDescriptionInGrid ? " " + SelectedPool.Description.NullSafeTrim() : "") + "; Juror Number " + newJuror.JurorNumber.GetValueOrDefault().ToString(), newJuror.Id, 0, 0);
            newJuror.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(j);

            // The source record is marked inactive and pointed at this pool, which is what later
            // check-in checks read through MovedToPoolId.
            pj.Active = false;
            pj.MovedToPoolId = SelectedPool.Id;
            pj = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
            SelectedPool.OnMetricsChanged();
            PoolJurors = null;
            SelectedPoolJuror = PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == newJuror.JurorId.GetValueOrDefault());

            DateTime endTime = DateTime.Now;
            TimeSpan ts = endTime.Subtract(startTime);

            string s = String.Format(" AddJurorToPool: Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", ts.TotalSeconds, ts.TotalMilliseconds, ts.TotalMinutes);
            TraceLogging.LogInfo("AddJurorToPool: End");
            TraceLogging.LogInfo(s);
            TraceLogging.LogInfo("");

            //Now Check them in
            CheckInJuror(newJuror, true, true, true);
        }
       
        private bool PassesCheckToMovePool(long jurorId, long poolId)
        {
            return true;
        }

        /// <summary>
        /// Adds a history entry to the pool juror's Juror, tagged with the current user and the
        /// pool-juror Id. With save false the entry stays only on the in-memory Juror.
        /// </summary>
        private void AddJurorHistory(PoolJuror poolj, string activity, string description, bool save = true)
        {
            poolj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, activity, description, poolj.Id, 0, 0);
            if (save)
                poolj.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(poolj.Juror);
        }


        public ICommand ToggleCheckinrCommand
        {
            get
            {
                return new DelegateCommand(new Action(ToggleCheckin));
            }
        }

        public ICommand SetCheckoutDateCommand
        {
            get
            {
                return new DelegateCommand(new Action(SetCheckoutDate));
            }
        }
        /// <summary>
        /// Sets or clears the checkout time for the multi-selection. Every selected juror must be
        /// checked in, otherwise nothing changes. The dialog is prefilled with the selected
        /// attendance date at the office close time; a close time of 17:30 gives 5:30 PM on that
        /// date. Each juror is then marked inactive, the checkout is pushed to the attendance row,
        /// and the juror is saved and logged.
        /// </summary>
        private void SetCheckoutDate()
        {
            if (SelectedPoolJurors == null || SelectedPoolJurors.Count == 0)
            {
                _messageBoxService.Show("Select one or more Jurors to update.", "Nothing Selected");
                return;
            }
            foreach (PoolJuror pj in SelectedPoolJurors)
            {
                if (pj.IsNotCheckedIn)
                {
                    _messageBoxService.Show("One or more Jurors selected was not checked in, cannot set checkout date.", "Cannot Set Checkout Date");
                    return;
                }
            }
            GetDateParms parms = new GetDateParms();
            parms.ShowPartialDays = false;
            parms.ShowSeated = false;
            parms.IncludeTime = true;
            parms.ShowClearDate = true;

            DateTime datetime = SelectedPoolAttendance.AttendanceDate.GetValueOrDefault();
            parms.Date = new DateTime(datetime.Year, datetime.Month, datetime.Day, Singleton.Setting.OfficeCloseTimeValue.GetValueOrDefault().Hours, Singleton.Setting.OfficeCloseTimeValue.GetValueOrDefault().Minutes, 0);
            parms = NavigationController.ShowGetDateView(parms);
            // The dialog can return Selected false with ClearDate true; that still proceeds and
            // clears the checkout time for each juror.
            if (parms.Selected == false && parms.ClearDate == false)
                return;
            foreach (PoolJuror pj in SelectedPoolJurors)
            {
                if (parms.ClearDate == true)
                {
                    pj.CheckoutDatePerDay = null;
                }
                else
                {
                    pj.CheckoutDatePerDay = parms.Date;
                }
                pj.Active = false;

                // The attendance row is read without a null check; the all-checked-in test above
                // is relied on for the row to exist.
                PoolAttendanceJuror paj = SelectedPoolAttendance.PoolAttendanceJurors.FirstOrDefault(t => t.PoolJurorId.GetValueOrDefault() == pj.Id);
                if (paj.PoolJurorId.GetValueOrDefault() > 0)
                {
                    ServiceLocator.VenireService.UpdateCheckoutInfoOnJuror(paj);
                }

                ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
                if (pj.CheckoutDatePerDay.GetValueOrDefault() == DateTime.MinValue)
                {
                    AddJurorHistory(pj, "Juror Checked Out Cleared", "Checked Out Time Cleared", true);
                }
                else
                {
                    AddJurorHistory(pj, "Juror Checked Out", "Checked Out Time: " + pj.CheckoutDatePerDay.GetValueOrDefault().ToString("MM/dd/yyyy hh:mm tt"), true);
                }
            }
        }
        /// <summary>
        /// Flips the selected juror's check-in and hands the flag to CheckInJuror with setStatus
        /// false, so the flag as set is what gets saved. Paid jurors are left alone. The juror is
        /// reselected afterwards because CheckInJuror clears the list. When reached from inside
        /// CheckInJuror as a rollback, the nested call returns at once because of the guard.
        /// </summary>
        public void ToggleCheckin()
        {
            if (SelectedPoolJuror.IsPaid)
                return;
            PoolJuror saveJuror = SelectedPoolJuror;
            SelectedPoolJuror.IsCheckedIn = !SelectedPoolJuror.IsCheckedIn;
            CheckInJuror();
            SelectedPoolJuror = saveJuror;
        }

        /// <summary>
        /// Same save pattern as ToggleCheckin for SkipDigitalPayment: flip, run CheckInJuror for
        /// the selected juror, then reselect. Paid jurors are left unchanged.
        /// </summary>
        public void ToggleSkipDigitalPay()
        {
            if (SelectedPoolJuror.IsPaid)
                return;
            PoolJuror saveJuror = SelectedPoolJuror;
            SelectedPoolJuror.SkipDigitalPayment = !SelectedPoolJuror.SkipDigitalPayment.GetValueOrDefault();
            CheckInJuror();
            SelectedPoolJuror = saveJuror;
        }

        /// <summary>
        /// The three Custom toggles follow the same pattern but also work on paid jurors; they
        /// return only when no juror is selected.
        /// </summary>
        public void ToggleCustom1()
        {
            if (SelectedPoolJuror == null)
                return;
            PoolJuror saveJuror = SelectedPoolJuror;
            SelectedPoolJuror.Custom1 = !SelectedPoolJuror.Custom1.GetValueOrDefault();
            CheckInJuror();
            SelectedPoolJuror = saveJuror;
        }

        public void ToggleCustom2()
        {
            if (SelectedPoolJuror == null)
                return;
            PoolJuror saveJuror = SelectedPoolJuror;
            SelectedPoolJuror.Custom2 = !SelectedPoolJuror.Custom2.GetValueOrDefault();
            CheckInJuror();
            SelectedPoolJuror = saveJuror;
        }

        public void ToggleCustom3()
        {
            if (SelectedPoolJuror == null)
                return;
            PoolJuror saveJuror = SelectedPoolJuror;
            SelectedPoolJuror.Custom3 = !SelectedPoolJuror.Custom3.GetValueOrDefault();
            CheckInJuror();
            SelectedPoolJuror = saveJuror;
        }

        /// <summary>
        /// Flips OverridePay for an unpaid juror and saves through CheckInJuror like the other
        /// toggles.
        /// </summary>
        public void ToggleOverridePay()
        {
            if (SelectedPoolJuror.IsPaid)
                return;
            PoolJuror saveJuror = SelectedPoolJuror;
            SelectedPoolJuror.OverridePay = !SelectedPoolJuror.OverridePay;
            CheckInJuror();
            SelectedPoolJuror = saveJuror;
        }

        /// <summary>
        /// Toggles employer-paid for the selected juror. When the juror's attendance row on the
        /// selected attendance has a PaymentCheckId of -1, that value is cleared and saved, and the
        /// juror is marked unpaid before the flag flips. Turning employer-paid on also checks the
        /// juror in, and CheckInJuror then saves the juror and the attendance row.
        /// </summary>
        public void CheckToClearNegCheckID()
        {
            if (SelectedPoolJuror == null)
                return;
            PoolAttendanceJuror pj = null;
            foreach (PoolAttendanceJuror pa in SelectedPoolAttendance.PoolAttendanceJurors)
            {
                if (pa.PoolJurorId.GetValueOrDefault() == SelectedPoolJuror.Id)
                {
                    pj = pa;
                    break;
                }
            }
            PoolJuror saveJuror = SelectedPoolJuror;
            if (pj != null)
            {
                if (pj.PaymentCheckId.GetValueOrDefault() == -1)
                {
                    pj.PaymentCheckId = null;
                    pj = ServiceLocator.PoolAttendanceJurorService.ModifyAndUpdateDBCopy(pj);
                    SelectedPoolJuror.IsPaid = false;
                }
            }
            SelectedPoolJuror.EmployeerPaid = !SelectedPoolJuror.EmployeerPaid.GetValueOrDefault();
            if (SelectedPoolJuror.EmployeerPaid.GetValueOrDefault())
            {
                SelectedPoolJuror.IsCheckedIn = true;
            }
            CheckInJuror();
            SelectedPoolJuror = saveJuror;
        }

        /// <summary>
        /// Flips donate-pay for an unpaid juror. When digital payments are allowed,
        /// SkipDigitalPayment is set to match the new donate-pay value. CheckInJuror then saves and
        /// updates the donate history.
        /// </summary>
        public void ToggleDonatePay()
        {
            if (SelectedPoolJuror.IsPaid)
                return;
            PoolJuror saveJuror = SelectedPoolJuror;
            SelectedPoolJuror.DonatePay = !SelectedPoolJuror.DonatePay.GetValueOrDefault();
            if (AllowDigitalPayments)
            {
                SelectedPoolJuror.SkipDigitalPayment = SelectedPoolJuror.DonatePay;
            }
            CheckInJuror();
            SelectedPoolJuror = saveJuror;
        }

        /// <summary>
        /// Flips the wish to waive payment for an unpaid juror and saves it through CheckInJuror.
        /// </summary>
        public void ToggleWaivePay()
        {
            if (SelectedPoolJuror.IsPaid)
                return;
            PoolJuror saveJuror = SelectedPoolJuror;
            SelectedPoolJuror.DoesNotWantToReceivePayment = !SelectedPoolJuror.DoesNotWantToReceivePayment.GetValueOrDefault();
            CheckInJuror();
            SelectedPoolJuror = saveJuror;
        }

        public ICommand UnCheckInJurorCommand
        {
            get
            {
                return new DelegateCommand(new Action(UnCheckInJuror));
            }
        }

        private void UnCheckInJuror()
        {
            UnCheckInJuror(SelectedPoolJuror, false);
        }

        /// <summary>
        /// Clears a juror's check-in for the selected attendance. With setStatus true the juror
        /// must be checked in and the flag is cleared here; with false the caller already changed
        /// it. The attendance row is then removed and the grid rebuilt. Unlike CheckInJuror, no
        /// history entry is added here and the returned action is not used.
        /// </summary>
        private void UnCheckInJuror(PoolJuror juror, bool setStatus)
        {
            if (setStatus && !juror.IsCheckedIn)
            {
                _messageBoxService.Show("This juror has Not already been checked in.", "Juror Already Not Checked In");
                CheckInBarCodeId = "";
                return;
            }
            if (setStatus)
            {
                juror.IsCheckedIn = false;
            }
            CheckInBarCodeId = "";
            bool dupefound = false;
            CheckInJurorAction action = UpdateAttendanceDateForCheckinStatus(juror, ref dupefound);
            PoolJurors = null;
        }

        public ICommand CheckInJurorCommand
        {
            get
            {
                return new DelegateCommand(new Action(CheckInJuror));
            }
        }
        private void CheckInJuror()
        {
            CheckInJuror(SelectedPoolJuror, false);
        }

        /// <summary>
        /// Resolves warning.mp3 in the folder of the executing assembly the first time it is read.
        /// The result is kept for the life of this view model, so a missing file means no sound
        /// even if the file appears later.
        /// </summary>
        private string WarningSoundFile
        {
            get
            {
                if (!_fileInit)
                {
                    string codeBase = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    string dir = System.IO.Path.GetDirectoryName(codeBase);
                    if (!dir.EndsWith("\\"))
                        dir = dir + "\\";

                    string s = dir + "warning.mp3";
                    if (File.Exists(s))
                        _soundFile = s;
                    _fileInit = true;
                }
                return _soundFile;
            }
        }
        /// <summary>
        /// Playback errors are logged and do not stop the check-in that asked for the sound.
        /// </summary>
        private void PlayWarningSound()
        {
            if (WarningSoundFile.IsEmpty())
                return;
            try
            {
                MediaPlayer.Close();
                MediaPlayer.Open(new Uri(_soundFile));
                MediaPlayer.Play();
            }
            catch (Exception e)
            {
                TraceLogging.LogInfo("Error Playing Sound:" + e.ToString());
            }
        }

        /// <summary>
        /// Validates and saves a juror's check-in for the selected attendance. The order is:
        /// already-checked-in test, group mismatch, called-off group, moved-to pool, excused, then
        /// flag and save. The attendance row and history follow, then the donate record and a grid
        /// rebuild. A refusal clears the scan box and, if the juror is flagged checked in, reverts
        /// through ToggleCheckin. With showWarningMessages false, Warn and Reject both refuse, with
        /// wording aimed at the juror.
        /// </summary>
        public void CheckInJuror(PoolJuror juror, bool setStatus, bool showWarningMessages = true, bool comingFromBarCodeScan = false)
        {
            if (_checkingInJuror)
                return;
            try
            {
                _checkingInJuror = true;
                // Partial-day status is taken from SelectedPoolAttendance before any check, so an
                // attendance date must be selected.
                juror.UpdatePartialDayStatus(SelectedPoolAttendance);
                // setStatus true means this call is checking the juror in, so an already
                // checked-in juror is refused. With false the flag has already been set by the
                // caller and is kept.
                if (setStatus && juror.IsCheckedIn)
                {
                    if (showWarningMessages)
                    {
                        _messageBoxService.Show("This juror has already been checked in.", "Juror Already Checked In");
                    }
                    CheckInBarCodeId = "";
                    return;
                }
                if (showWarningMessages)
                {
                    // Warns when the juror's group number differs from the selected group, unless
                    // ALL is selected; answering No abandons the check-in.
                    if (juror.GroupNumber.GetValueOrDefault() != SelectedPoolGroup.GroupNumber.GetValueOrDefault() && SelectedPoolGroup.ALL == false)
                    {
                        if (_messageBoxService.Show("This Juror is not in the selected Group, do you want to continue?", "Confirm Continue", MessageboxService.GenericMessageBoxButton.YesNo, null, false) == MessageboxService.GenericMessageBoxResult.No)
                        {
                            CheckInBarCodeId = "";
                            return;
                        }
                    }
                }


                PoolGroup pgToCheck = null;
                // The called-off check runs only when CheckInCalledOffGroupValidation is above 0.
                // It finds the juror's group in the pool by group number and acts only when that
                // group is marked called off by phone.
                if (Singleton.Setting.CheckInCalledOffGroupValidation > 0)
                {
                    pgToCheck = SelectedPool.PoolGroups.FirstOrDefault(t => t.GroupNumber.GetValueOrDefault() == juror.GroupNumber.GetValueOrDefault());
                }
                if (pgToCheck != null && pgToCheck.Id > 0)
                {
                    if (pgToCheck.CalledOffByPhone.GetValueOrDefault())
                    {
                        switch (Singleton.Setting.CheckInCalledOffGroupValidationType)
                        {
                            // Warn plays the sound and asks to confirm; No reverts the flag.
                            // Reject refuses outright. Other setting values let the check-in
                            // continue.
                            case CheckInCalledOffGroupCheckType.Warn:
                                PlayWarningSound();
                                if (_messageBoxService.Show("Juror is currently in a called off group, are you sure you want to check them in while they are currently called off?", "Confirm Checkin", MessageboxService.GenericMessageBoxButton.YesNo, null, false) == MessageboxService.GenericMessageBoxResult.No)
                                {
                                    CheckInBarCodeId = "";
                                    if (juror.IsCheckedIn)
                                        this.ToggleCheckin();
                                    return;
                                }
                                break;
                            case CheckInCalledOffGroupCheckType.Reject:
                                _messageBoxService.Show("Juror is currently in a called off group, cannot checkin while Juror is currently called off.", "Cannot Checkin");
                                CheckInBarCodeId = "";
                                if (juror.IsCheckedIn)
                                    this.ToggleCheckin();
                                return;

                        }

                    }
                }

                // Applies when the juror has a moved-to pool and is, or is about to be, checked
                // in; CheckInMovedToValidationType decides Warn or Reject as for called-off
                // groups.
                if (juror.MovedToPoolId.GetValueOrDefault() > 0 && (juror.IsCheckedIn || setStatus))
                {
                    if (showWarningMessages)
                    {
                        switch (Singleton.Setting.CheckInMovedToValidationType)
                        {
                            case CheckInMovedToCheckType.Warn:
                                PlayWarningSound();
                                if (_messageBoxService.Show("Juror was moved to pool: " + juror.MovedToPoolId.GetValueOrDefault() + " , are you sure you want to check them into this Pool?", "Confirm Checkin", MessageboxService.GenericMessageBoxButton.YesNo, null, false) == MessageboxService.GenericMessageBoxResult.No)
                                {
                                    CheckInBarCodeId = "";
                                    if (juror.IsCheckedIn)
                                        this.ToggleCheckin();
                                    return;
                                }
                                break;
                            case CheckInMovedToCheckType.Reject:
                                _messageBoxService.Show("Juror was moved to pool: " + juror.MovedToPoolId.GetValueOrDefault() + ", cannot checkin while Juror is currently in another Pool", "Cannot Checkin");
                                CheckInBarCodeId = "";
                                if (juror.IsCheckedIn)
                                    this.ToggleCheckin();
                                return;
                        }
                    }
                    else
                    {
                        switch (Singleton.Setting.CheckInMovedToValidationType)
                        {
                            case CheckInMovedToCheckType.Warn:
                            case CheckInMovedToCheckType.Reject:
                                _messageBoxService.Show("You are currently showing in another Pool - cannot complete checkin. Please speak with someone at the front counter.", "Cannot Checkin");
                                CheckInBarCodeId = "";
                                if (juror.IsCheckedIn)
                                    this.ToggleCheckin();
                                return;
                        }
                    }
                }
                else if(juror.Excused.GetValueOrDefault() && (juror.IsCheckedIn || setStatus))
                {
                    if (showWarningMessages)
                    {
                        // Finds the juror's latest pool record that has not been moved out, the
                        // highest Id with MovedToPoolId 0. The excuse check applies only when that
                        // record is this one. Example: records 300 and 412, with 412 in this pool
                        // and not moved, give 412, so the Warn or Reject rules apply.
                        var pjs = ServiceLocator.JurorManagementService.GetLastPoolJurorsForJuror(juror.JurorId.GetValueOrDefault());
                        var pj = pjs.FirstOrDefault(t => t.Id == pjs.Where(r=>r.MovedToPoolId.GetValueOrDefault() == 0).Max(x => x.Id));
                        if (pj?.Id == juror.Id)
                        {
                            switch (Singleton.Setting.CheckInExcuseValidationType)
                            {
                                case CheckInExcuseCheckType.Warn:
                                    PlayWarningSound();
                                    if (_messageBoxService.Show("Juror is currently excused, are you sure you want to check them in while they are marked excused?", "Confirm Checkin", MessageboxService.GenericMessageBoxButton.YesNo, null, false) == MessageboxService.GenericMessageBoxResult.No)
                                    {
                                        CheckInBarCodeId = "";
                                        if (juror.IsCheckedIn)
                                            this.ToggleCheckin();
                                        return;
                                    }
                                    break;
                                case CheckInExcuseCheckType.Reject:
                                    _messageBoxService.Show("Juror is currently excused, cannot checkin while Juror is currently excused.", "Cannot Checkin");
                                    CheckInBarCodeId = "";
                                    if (juror.IsCheckedIn)
                                        this.ToggleCheckin();
                                    return;
                            }
                        }
                        else
                        {
                            //else if different choices on questionnaire (timesincecompleted1) - show a message to them asking if they want to change the status, if so then appoearance date moved
                            JurorStatus status = null;
                            // When a newer record in another pool is the juror's latest, a juror
                            // status marked Reschedule turns this check-in into a move. The latest
                            // record's pool becomes MovedFromPoolId, OrigPoolId follows the same
                            // chain rule as AddJurorToPool, and the pool dates and excuse fields
                            // are refreshed. The move is logged and saved, and the other record is
                            // made inactive and pointed here.
                            if (juror.Juror.JurorStatusId.GetValueOrDefault() > 0)
                            {
                                status = Singleton.JurorStatuses.FirstOrDefault(t => t.Id == juror.Juror.JurorStatusId.GetValueOrDefault());
                            }
                            if(status != null && status.Id>0)
                            {

                                if(status.Reschedule.GetValueOrDefault())
                                {
                                    juror.MovedFromPoolId = pj.PoolId; //can go back to the original excused and pull from there, need to be sure we also update said original pools movedto
                                    if (pj.OrigPoolId.GetValueOrDefault() == 0)
                                    {
                                        juror.OrigPoolId = juror.MovedFromPoolId;
                                    }
                                    else
                                    {
                                        juror.OrigPoolId = pj.OrigPoolId.GetValueOrDefault();
                                    }
                                    juror.PoolStartDate = SelectedPool.StartDate;
                                    juror.PoolEndDate = SelectedPool.EndDate;
                                    juror.Excused = juror.IsExcused;
                                    juror.ExcusedNotPaid = juror.IsExcusedAndNotPaid;
                                    juror.ExcuseDesc = juror.GetExcuseDesc();
                                    juror.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools", "Changed From PoolID: " + pj.PoolId.GetValueOrDefault().ToString() + " To Pool " + SelectedPool.Id.ToString() + (Singleton.Setting.ShowPoolDescriptionInGrid ? " " + SelectedPool.Description.NullSafeTrim() : "") + "; Juror Number " + juror.JurorNumber.GetValueOrDefault().ToString(), juror.Id, 0, 0);
                                    juror.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror.Juror);
                                    pj.Active = false;
                                    pj.MovedToPoolId = juror.PoolId;
                                    pj = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
                                }
                            }
                        }
                    }
                    else
                    {
                        switch (Singleton.Setting.CheckInExcuseValidationType)
                        {
                            case CheckInExcuseCheckType.Warn:
                            case CheckInExcuseCheckType.Reject:
                                _messageBoxService.Show("you are currently showing as Excused - cannot complete checkin. Please speak with someone at the front counter.", "Cannot Checkin");
                                CheckInBarCodeId = "";
                                if (juror.IsCheckedIn)
                                    this.ToggleCheckin();
                                return;
                        }
                    }
                }

                // Only now is the flag set, after every check has passed.
                if (setStatus)
                {
                    juror.IsCheckedIn = true;
                }
                CheckInBarCodeId = "";                
                // Asked only on barcode scans with PromptForEmployerPaidAtCheckin on; Yes sets
                // employer-paid, and No leaves the current value.
                if (comingFromBarCodeScan && Singleton.Setting.PromptForEmployerPaidAtCheckin && juror.IsCheckedIn)
                {
                    if (_messageBoxService.Show("Is Juror: " + juror?.Juror?.FullName + "  Employer Paid?", "Employer Paid", MessageboxService.GenericMessageBoxButton.YesNo, null, false) == MessageboxService.GenericMessageBoxResult.Yes)
                    {
                        juror.EmployeerPaid = true;
                    }
                }
                // With DateLastServedUpdatedCheckedInORCalledOffJurors on, a checked-in juror not
                // moved from another pool has DateLastServed set to the selected attendance date.
                // This happens when the stored date differs from the pool start date. The history
                // text reads "From: <old date or (BLANK)> T0: <attendance date>". It is added
                // without its own save, before the pool juror is saved below.
                if (Singleton.Setting.DateLastServedUpdatedCheckedInORCalledOffJurors && juror.IsCheckedIn)
                {
                    if (juror.MovedFromPoolId.GetValueOrDefault() == 0 && juror.Juror.DateLastServed.GetValueOrDefault().Date!= SelectedPool.StartDate.GetValueOrDefault().Date)
                    {
                        string desc = "From: ";
                        if (juror.Juror.DateLastServed.GetValueOrDefault() != DateTime.MinValue)
                        {
                            desc += juror.Juror.DateLastServed.GetValueOrDefault().ToString("MM/dd/yyyy");
                        }
                        else
                        {
                            desc += "(BLANK)";
                        }
                        desc += " T0: " + SelectedPoolAttendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy");
                        AddJurorHistory(juror, "Date Last Served Changed", desc, false);
                        juror.Juror.DateLastServed = SelectedPoolAttendance.AttendanceDate;
                    }
                }
                // The saved copy replaces the local reference, so the attendance row, history and
                // donate record below use the saved pool juror.
                juror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(juror);
                bool dupefound = false;
                CheckInJurorAction action = UpdateAttendanceDateForCheckinStatus(juror, ref dupefound);
                // History is logged only for a real add or delete. When a duplicate row was found,
                // the Juror is reloaded from the service instead.
                if (dupefound == false)
                {
                    switch (action)
                    {
                        case CheckInJurorAction.Added:
                            AddJurorHistory(juror, "Juror Checked In", "Checked In to Pool for Attendance Date: " + SelectedPoolAttendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy"), true);
                            break;
                        case CheckInJurorAction.Deleted:
                            AddJurorHistory(juror, "Juror Checkin Cleared", "Cleared Checkin Status for Attendance Date: " + SelectedPoolAttendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy"), true);
                            break;
                    }
                }
                else
                {
                    juror.Juror = ServiceLocator.JurorService.ById(juror.JurorId.GetValueOrDefault());
                }
                
                // Check-in is where the donate-pay history is brought up to date with the juror's
                // current choice.
                if (juror.IsCheckedIn)
                {
                    //since they are checked in - update donate history record
                    UpdateDonateHistoryRecord(juror);

                }

                // After the rebuild, a barcode scan selects the new instance with the same Id.
                // DoEvents processes pending dispatcher work before the selection scrolls the
                // grid.
                PoolJurors = null;
                if (comingFromBarCodeScan)
                {
                    foreach (PoolJuror pj in PoolJurors)
                    {
                        if (pj.Id == juror.Id)
                        {
                            DoEvents();
                            SelectedPoolJuror = pj;
                            break;
                        }
                    }
                }
            }

            finally
            {
                // The guard is cleared before auto-printing. The printing block sits in finally,
                // so it also runs after an early return whenever the juror is flagged checked in.
                // A juror prints at most once per opened pool through CheckinsPrinted. It is
                // skipped when Singleton.CheckToStartKioskManager is true or no CheckInAutoReport
                // is set.
                _checkingInJuror = false;
                //auto report printing
                if (Singleton.CheckToStartKioskManager==false && Singleton.Setting.CheckInAutoReport.IsEmpty() == false && juror.IsCheckedIn)
                {
                    if (CheckinsPrinted.Contains(juror.JurorId.GetValueOrDefault()) == false)
                    {
                        IsBusy = true;
                        DisplayMessage("Printing...");
                        try
                        {
                            NavigationController.NavigateToWorkspace(Workspace.Reports);

                            bool fromrun = false;
                            // fromrun is true once ReportsViewModel.ReportsRun reaches 1. On the
                            // first run the loop pumps DoEvents for CheckinReportFirstRunDelay
                            // seconds before printing; a delay of 2 waits two seconds.
                            if (ReportsViewModel.ReportsRun >= 1)
                            {
                                fromrun = true;
                            }
                            ReportParms egParm = ReportParms.Create(Singleton.Setting.CheckInAutoReport, "JurorID", juror.JurorId.GetValueOrDefault().ToString(), false, false, false, fromrun);
                            egParm.ChildParms = new List<ReportParms>();
                            egParm.ChildParms.Add(ReportParms.Create(Singleton.Setting.CheckInAutoReport, "poolid", juror.PoolId.GetValueOrDefault().ToString(), false, false, false, fromrun));

                            this.GetEvent<OpenReportWithParms>().Publish(egParm);

                            if (fromrun == false)
                            {
                                //this is the first report run (this write time, pause half a sec.
                                DateTime dt = DateTime.Now;
                                while (DateTime.Now < dt.AddSeconds(Singleton.Setting.CheckinReportFirstRunDelay))
                                {
                                    DoEvents();
                                }
                            }
                            // The report is opened in the Reports workspace, then the view returns
                            // to check-in and prints through the ReportsView instance before the
                            // juror ID is recorded as printed.
                            NavigationController.NavigateToWorkspace(Workspace.CheckIn);

                            ReportsView.GetInstance().VM.PrintReport(true);

                            CheckinsPrinted.Add(juror.JurorId.GetValueOrDefault());
                        }

                        finally
                        {
                            IsBusy = false;
                        }
                        
                    }

                }
            }
        }

        /// <summary>
        /// Created lazily and reset to null whenever a pool is assigned, so the once-per-juror
        /// print rule starts over for each pool.
        /// </summary>
        public List<long> CheckinsPrinted
        {
            get
            {
                if (_checkinsprinted == null)
                {
                    _checkinsprinted = new List<long>();
                }
                return _checkinsprinted;
            }
        }

        /// <summary>
        /// Keeps donate-pay history in step with the juror's current choice by reading history
        /// newest first by Id. When donating, a "Donate Pay" entry is added unless the newest
        /// donate entry is "Donate Pay" with the same DonateName. When not donating, "Donate Pay
        /// Cleared" is added only when the newest such entry is "Donate Pay". Example: the last
        /// entry is "Donate Pay" with name X and the name is now Y, so a new entry with Y is added.
        /// </summary>
        private void UpdateDonateHistoryRecord(PoolJuror juror)
        {
            bool updated = false;
            bool cleared = false;
            // The static GLNumber lookup is filled from Singleton when empty before DonateName is
            // read below.
            if (GLNumber.Items == null)
            {
                GLNumber.Items = Singleton.GLNumbers;
            }
            if (juror.DonatePay.GetValueOrDefault())
            {
                foreach (History h in juror.Juror.Histories.OrderByDescending(t => t.Id))
                {
                    if (h.Description == "Donate Pay")
                    {
                        if (h.Notes == juror.DonateName)
                        {
                            updated = true;
                        }
                        break;
                    }
                    if (h.Description == "Donate Pay Cleared")
                    {
                        break;
                    }

                }
                if (updated == false)
                {
                    AddJurorHistory(juror, "Donate Pay", juror.DonateName, true);
                }
            }
            else
            {
                //find if they are already cleared
                //otherwise add a cleared
                foreach (History h in juror.Juror.Histories.OrderByDescending(t => t.Id))
                {
                    if (h.Description == "Donate Pay Cleared")
                    {
                        cleared = true;
                        break;
                    }
                    if (h.Description == "Donate Pay")
                    {
                        updated = true;
                        break;
                    }

                }
                if (cleared == false && updated == true)
                {
                    AddJurorHistory(juror, "Donate Pay Cleared", juror.DonateName, true);
                }
            }
        }

        /// <summary>
        /// Result of UpdateAttendanceDateForCheckinStatus; CheckInJuror logs history only for Added
        /// and Deleted.
        /// </summary>
        public enum CheckInJurorAction : int { Nothing = 0, Added = 1, Deleted = 2, DidNotAddDueToDuplicateFound = 3, DudNotDeleteDueToDuplciateFound = 4 };

        /// <summary>
        /// Makes the selected attendance's rows match the juror's check-in flag. A checked-in juror
        /// gets a row created, or saved when it already exists. A juror no longer checked in has
        /// the row deleted on the server and removed from the attendance. duplicateFoundDidNotAdd
        /// is set when a row already existed or could not be deleted.
        /// </summary>
        private CheckInJurorAction UpdateAttendanceDateForCheckinStatus(PoolJuror juror, ref bool duplicateFoundDidNotAdd)
        {
            if (_updatingAttendnaceJuror)
                return CheckInJurorAction.Nothing;
            try
            {
                _updatingAttendnaceJuror = true;
                if (juror.IsCheckedIn)
                {
                    PoolAttendanceJuror pj = PoolAttendanceJuror.CreateNew(SelectedPoolAttendance, juror, SelectedPoolAttendance.PartialDay.GetValueOrDefault());
                    // A row with Id 0 is new and must be added; a nonzero Id means the row already
                    // exists, so it is saved and Nothing is returned.
                    if (pj.Id == 0)
                    {

                        // An attendance not yet saved is saved first through Save, which reloads
                        // the pool and re-selects the attendance before its Id is used.
                        if (SelectedPoolAttendance.Id == 0)
                        {
                            Save();
                        }
                        pj.PoolAttendanceId = SelectedPoolAttendance.Id;
                        PoolAttendanceJuror pj2 = ServiceLocator.PoolAttendanceJurorService.Add(pj);

                        // After adding, the juror's rows for this attendance are read back, and
                        // one with a lower Id means another client added it first. The new row is
                        // deleted and its Id replaced. Example: existing row 880 and new row 905
                        // give a delete of 905, ids set to 880, and DidNotAddDueToDuplicateFound.
                        List<PoolAttendanceJuror> pjs = ServiceLocator.VenireService.GetJurorAttendancesForPool(SelectedPoolAttendance.Id, juror.Id);
                        if(pjs!=null)
                        {
                            foreach (PoolAttendanceJuror item in pjs)
                            {
                                if (item.Id < pj2.Id)
                                {
                                    //found the attendance already existed, remove the newly created one
                                    ServiceLocator.PoolAttendanceJurorService.Delete(pj2);
                                    pj2.Id = item.Id;
                                    pj.Id = item.Id;
                                    duplicateFoundDidNotAdd = true;
                                    return CheckInJurorAction.DidNotAddDueToDuplicateFound;

                                }
                            }

                        }
                        pj.Id = pj2.Id;
                        TraceLogging.LogInfo(String.Format("Juror Checked In: {0} {1} to Pool {2} for Attendance Date: {3}", juror.Id, juror.PaymentName, SelectedPool.Id, SelectedPoolAttendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy")));
                        return CheckInJurorAction.Added;
                    }
                    else
                    {
                        pj = ServiceLocator.PoolAttendanceJurorService.ModifyAndUpdateDBCopy(pj);
                        return CheckInJurorAction.Nothing;
                    }
                }
                else
                {
                    // When no row is found, the delete is skipped but the juror is still removed
                    // from the attendance and Deleted is returned.
                    PoolAttendanceJuror pj = SelectedPoolAttendance.GetPoolAttendanceJuror(juror);
                    if (pj != null)
                    {
                        try
                        {
                            ServiceLocator.PoolAttendanceJurorService.Delete(pj);
                        }
                        catch (Exception e)
                        {
                            // A "sequence contains no elements" failure is logged and returned as
                            // DudNotDeleteDueToDuplciateFound without removing the juror from the
                            // attendance. Any other exception is rethrown to the caller.
                            if (e.Message.NullSafeTrimToLower().Contains("sequence contains no elements"))
                            {
                                //this really is not an error, there are some errors in the database were poolattendancejurors were left out there when the pool attendance is deleted - causing a microsoft error infinite loop
                                //so lets just record the error - remove the juror - if this causes no crash
                                TraceLogging.LogInfo("PoolAttendanceJuror could not be deleted because it does not exist for Pool:" + SelectedPool.Id.ToString());
                                duplicateFoundDidNotAdd = true;
                                return CheckInJurorAction.DudNotDeleteDueToDuplciateFound;
                            }
                            else
                            {
                                throw;
                            }

                        }
                    }
                    SelectedPoolAttendance.RemovePoolAttendanceJuror(juror);
                    TraceLogging.LogInfo(String.Format("Juror Cleared Checked In: {0} {1} to Pool {2} for Attendance Date: {3}", juror.Id, juror.PaymentName, SelectedPool.Id, SelectedPoolAttendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy")));
                    return CheckInJurorAction.Deleted;
                }
            }
            finally
            {
                _updatingAttendnaceJuror = false;
            }
        }

        public bool ShowOnlineCheckin
        {
            get
            {
                return Singleton.Setting.ShowOnlineCheckin;
            }
        }

        public bool AttendanceSelectedPartialDay
        {
            get
            {
                return AttendanceSelected && ShowPartialDays;
            }
        }

        public bool AttendanceSelected
        {
            get
            {
                return SelectedPoolAttendance != null;
            }
        }

        public bool AttendanceNotSelected
        {
            get
            {
                return !AttendanceSelected;
            }
        }

        public PoolAttendance SelectedPoolAttendance
        {
            get
            {
                if (_selectedPoolAttendance == null)
                {
                    if (SelectedPool != null && SelectedPool.PoolAttendances != null)
                    {
                        int i = SelectedPool.PoolAttendances.Count;
                    }
                }
                return _selectedPoolAttendance;
            }
            // The setter flags the change so RefreshList stays idle, and raises the dependent
            // visibility and enable properties. It also stores the attendance in the static
            // PoolJuror.PoolAttendanceForCheckOutDate, which PoolJuror reads for per-day checkout
            // values. It does not clear the juror list.
            set
            {
                _settingPoolAttendance = true;
                {
                    _selectedPoolAttendance = value;
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedPoolAttendance"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("AttendanceSelected"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("AttendanceSelectedPartialDay"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("AttendanceNotSelected"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PoolJurorAndAttendanceDateSelected"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PoolJurorAndAttendanceDateNotSelected"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowDonatePay"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowDonatePayTo"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowEmployeerPaid"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowEmployeerPaidDays"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowMiles"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowParking"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowMeals"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowLodging"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowMiscFee"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowOverridePayOption"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowOptionToWaivePayment"));
                    PoolJuror.PoolAttendanceForCheckOutDate = _selectedPoolAttendance;
                }
                _settingPoolAttendance = false;
            }
        }

        public ICommand NewAttendanceDateCommand
        {
            get
            {
                return new DelegateCommand(new Action(NewAttendanceDate));
            }
        }

        /// <summary>
        /// Proposes and creates a new attendance date. The proposal starts at today, is replaced by
        /// the pool start date and then by the group's appearance date when those are set. When
        /// that date is taken, it moves to the day after the latest attendance, skipping weekends.
        /// Example: a latest attendance on Friday gives Saturday, then plus two days, Monday. The
        /// chosen date must fall within the pool dates and be free, both locally and on the server.
        /// </summary>
        private void NewAttendanceDate()
        {
            GetDateParms parms = new GetDateParms();

            parms.Date = DateTime.Now;
            if (SelectedPool.StartDate.GetValueOrDefault() != DateTime.MinValue)
            {
                parms.Date = SelectedPool.StartDate.GetValueOrDefault();
            }
            if (SelectedPoolGroup != null)
            {
                if (SelectedPoolGroup.AppearanceDate.GetValueOrDefault() != DateTime.MinValue)
                {
                    parms.Date = SelectedPoolGroup.AppearanceDate.GetValueOrDefault();
                }
            }

            if (SelectedPool.PoolAttendances.Any(t => t.AttendanceDate.GetValueOrDefault().Date == parms.Date.Date))
            {
                foreach (PoolAttendance pa in SelectedPool.PoolAttendances.OrderByDescending(t => t.AttendanceDate.GetValueOrDefault()))
                {
                    parms.Date = pa.AttendanceDate.GetValueOrDefault().AddDays(1);
                    if (parms.Date.DayOfWeek == DayOfWeek.Saturday)
                    {
                        parms.Date = parms.Date.AddDays(2);
                    }
                    if (parms.Date.DayOfWeek == DayOfWeek.Sunday)
                    {
                        parms.Date = parms.Date.AddDays(1);
                    }
                    break;
                }
            }
            parms.ShowPartialDays = ShowPartialDays;
            parms.PartialDaysChecked = Singleton.Setting.DefaultPartialDayPool;
            parms = NavigationController.ShowGetDateView(parms);
            if (parms.Selected == false)
                return;

            // An out-of-range date shows a message and reopens the dialog by calling this method
            // again; the outer call then returns without saving.
            if (parms.Date.Date < SelectedPool.StartDate.GetValueOrDefault().Date)
            {
                _messageBoxService.Show("Check-in date cannot be before Pool Start Date: " + SelectedPool.StartDate.GetValueOrDefault().ToString("MM/dd/yyy"), "Invalid Date");
                NewAttendanceDate();
                return;
            }
            if (parms.Date.Date > SelectedPool.EndDate.GetValueOrDefault().Date)
            {
                _messageBoxService.Show("Check-in date cannot be after Pool End Date: " + SelectedPool.EndDate.GetValueOrDefault().ToString("MM/dd/yyy"), "Invalid Date");
                NewAttendanceDate();
                return;
            }
            foreach (PoolAttendance pa in SelectedPool.PoolAttendances)
            {
                if (pa.AttendanceDate.GetValueOrDefault().Date == parms.Date.Date)
                {
                    _messageBoxService.Show("Attendance for this day already exists.", "Cannot Add Day");
                    return;
                }
            }
            //there is a problem with jurors sharing the same attendance date on a pool with no attendance dates
            //need to check the database to see if an attendance date has been added, if so don't add - reopen the pool to get the latest attendance date.
            List<PoolAttendance> pas = ServiceLocator.VenireService.GetBasicAttendancesForPool(SelectedPool.Id);
            // The server list is checked before adding because another client may have created
            // this day since the pool was loaded.
            foreach (PoolAttendance item in pas)
            {
                if (item.AttendanceDate.GetValueOrDefault().Date == parms.Date.Date)
                {
                    _messageBoxService.Show("Attendance for this day was just added by someone else.\n\nThis pool will re-open to see the added attendance date.", "Cannot Add Day");
                    RefreshScreen();
                    return;
                }
            }
            var attendance = PoolAttendance.CreateNew(SelectedPool, parms.Date, parms.PartialDaysChecked);
            attendance.PoolId = SelectedPool.Id;
            attendance = ServiceLocator.PoolAttendanceService.ModifyAndUpdateDBCopy(attendance);
            // Same lower-Id-wins check as the kiosk path: if another row for the day has a lower
            // Id, this new row is deleted and the screen reloads.
            pas = ServiceLocator.VenireService.GetBasicAttendancesForPool(SelectedPool.Id);
            foreach (PoolAttendance item in pas.Where(t=>t.Id != attendance.Id))
            {
                if (item.AttendanceDate.GetValueOrDefault().Date == parms.Date.Date && item.Id<attendance.Id)
                {
                    ServiceLocator.PoolAttendanceService.Delete(attendance);
                    _messageBoxService.Show("Attendance for this day was just added by someone else.\n\nThis pool will re-open to see the added attendance date.", "Cannot Add Same Day");
                    RefreshScreen();
                    return;
                }
            }
            SelectedPoolAttendance = attendance;
            RefreshList();
            // Over a WCF connection the whole pool is reloaded afterwards with PoolIDChanged.
            if (ConnectionSingleton.Instance.ActiveConnection.WCFConnection)
            {
                PoolIDChanged();
            }
        }

        public ICommand ChangePoolAttendanceDateCommand
        {
            get
            {
                return new DelegateCommand(new Action(ChangePoolAttendanceDate));
            }
        }
        /// <summary>
        /// Changes the selected attendance's date and partial-day flag through the date dialog. A
        /// paid attendance is refused, and a date outside the pool's range reopens the dialog. When
        /// the partial-day flag changed, the user can apply it to every juror row of the
        /// attendance. The prompt names the new state: Partial Day when the original was a full
        /// day.
        /// </summary>
        private void ChangePoolAttendanceDate()
        {
            if (_selectedPoolAttendance == null)
                return;

            if (SelectedPoolAttendance.IsPaid)
            {
                _messageBoxService.Show("Attendance for " + SelectedPoolAttendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy") + " has been paid and cannot be changed.", "Cannot Change");
                return;
            }


            bool originalPartialDay = _selectedPoolAttendance.PartialDay.GetValueOrDefault();

            GetDateParms parms = new GetDateParms();
            parms.Date = SelectedPoolAttendance.AttendanceDate.GetValueOrDefault();
            parms.ShowPartialDays = ShowPartialDays;
            parms.PartialDaysChecked = SelectedPoolAttendance.PartialDay.GetValueOrDefault();
            parms = NavigationController.ShowGetDateView(parms);
            if (parms.Selected == false)
                return;

            if (parms.Date.Date < SelectedPool.StartDate.GetValueOrDefault().Date)
            {
                _messageBoxService.Show("Check-in date cannot be before Pool Start Date: " + SelectedPool.StartDate.GetValueOrDefault().ToString("MM/dd/yyy"), "Invalid Date");
                ChangePoolAttendanceDate();
                return;
            }
            if (parms.Date.Date > SelectedPool.EndDate.GetValueOrDefault().Date)
            {
                _messageBoxService.Show("Check-in date cannot be after Pool End Date: " + SelectedPool.EndDate.GetValueOrDefault().ToString("MM/dd/yyy"), "Invalid Date");
                ChangePoolAttendanceDate();
                return;
            }
            SelectedPoolAttendance.AttendanceDate = parms.Date;
            SelectedPoolAttendance.PartialDay = parms.PartialDaysChecked;
            SelectedPoolAttendance.OnInfoChanged();
            SelectedPoolAttendance = ServiceLocator.PoolAttendanceService.ModifyAndUpdateDBCopy(SelectedPoolAttendance);

            if (SelectedPoolAttendance != null)
            {
                if (SelectedPoolAttendance.PartialDay.GetValueOrDefault() != originalPartialDay)
                {
                    if (_messageBoxService.Show("Do you want to update all jurors to " + (!originalPartialDay ? " Partial Day" : "Full Day") + "?", "Update Jurors", MessageboxService.GenericMessageBoxButton.YesNo, null, false) == MessageboxService.GenericMessageBoxResult.No)
                        return;

                    foreach (PoolAttendanceJuror pj in SelectedPoolAttendance.PoolAttendanceJurors)
                    {
                        pj.PartialDay = SelectedPoolAttendance.PartialDay.GetValueOrDefault();
                    }
                    PoolJurors = null;
                }
            }
        }

        public ICommand RemovePoolAttendanceDateCommand
        {
            get
            {
                return new DelegateCommand(new Action(RemovePoolAttendanceDate));
            }
        }
        /// <summary>
        /// Deletes the selected attendance date when nothing blocks it. A paid attendance, or one
        /// with check-ins, is refused. RefreshScreen then reloads the pool from the server and the
        /// check-in count is tested again, catching check-ins made by other clients. After
        /// confirmation the attendance is deleted on the server and removed from the pool.
        /// </summary>
        private void RemovePoolAttendanceDate()
        {
            if (_selectedPoolAttendance == null)
                return;

            if (SelectedPoolAttendance.IsPaid)
            {
                _messageBoxService.Show("Attendance for " + SelectedPoolAttendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy") + " has been paid and cannot be deleted.", "Cannot Delete");
                return;
            }
            if (SelectedPoolAttendance.PoolAttendanceJurors.Count > 0)
            {
                _messageBoxService.Show("Jurors have already checked in for Attendance date: " + SelectedPoolAttendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy") + "\nthis date cannot be deleted.", "Cannot Delete");
                return;
            }


            RefreshScreen();

            //so get a fresh copy from the server one last time before allowing them to delete
            if (SelectedPoolAttendance.PoolAttendanceJurors.Count > 0)
            {
                _messageBoxService.Show("Jurors have already checked in for Attendance date: " + SelectedPoolAttendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy") + "\nthis date cannot be deleted.", "Cannot Delete");
                return;
            }

            if (_messageBoxService.Show("Are you sure you want to remove this date: " + SelectedPoolAttendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyy"), "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo, null, false) == MessageboxService.GenericMessageBoxResult.No)
                return;

            ServiceLocator.PoolAttendanceService.Delete(SelectedPoolAttendance);

            SelectedPool.PoolAttendances.Remove(SelectedPoolAttendance);
        }

        public ICommand AddPoolJurorAttendanceDateCommand
        {
            get
            {
                return new DelegateCommand(new Action(AddPoolJurorAttendanceDate));
            }
        }
        /// <summary>
        /// Lets the user pick jurors for the selected attendance and checks each in with full
        /// warnings; cancelling the dialog does nothing.
        /// </summary>
        private void AddPoolJurorAttendanceDate()
        {
            SelectJurorsForAttendanceParms parms = new SelectJurorsForAttendanceParms(SelectedPoolAttendance, SelectedPool);
            parms = NavigationController.ShowSelectJurorsForAttendanceView(parms);
            if (parms.Selected == false)
                return;
            foreach (PoolJuror item in parms.SelectedPoolJurors)
            {
                CheckInJuror(item, true, true, false);
            }
        }

        public ICommand RemovePoolJurorAttendanceDateCommand
        {
            get
            {
                return new DelegateCommand(new Action(RemovePoolJurorAttendanceDate));
            }
        }
        /// <summary>
        /// Clears check-in for the multi-selection after one confirmation. A single juror gets a
        /// named prompt and a group gets a general one, and any paid juror blocks the whole
        /// removal. The loop runs over a snapshot so changes to SelectedPoolJurors during
        /// un-check-in do not disturb it.
        /// </summary>
        private void RemovePoolJurorAttendanceDate()
        {
            if (SelectedPoolJurors == null || SelectedPoolJurors.Count == 0)
            {
                _messageBoxService.Show("No Jurors are selected", "Jurors Not Selected");
                return;
            }
            if (SelectedPoolJurors.Count == 1)
            {
                foreach (PoolJuror pju in SelectedPoolJurors)
                {
                    if (pju.IsPaid)
                    {
                        _messageBoxService.Show("Attendance for " + pju.Juror.FullName + " has been paid and cannot be deleted.", "Cannot Delete");
                        return;
                    }
                }
                if (_messageBoxService.Show("Are you sure you want to delete this Juror Attendance Date: " + SelectedPoolJuror.Juror.FullName + "?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo, null, false) == MessageboxService.GenericMessageBoxResult.No)
                    return;
            }
            else
            {
                foreach (PoolJuror pju in SelectedPoolJurors)
                {
                    if (pju.IsPaid)
                    {
                        _messageBoxService.Show("Attendance for Jurors has been paid and cannot be deleted.", "Cannot Delete");
                        return;
                    }
                }
                if (_messageBoxService.Show("Are you sure you want to delete these Juror(s) Attendance Date?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo, null, false) == MessageboxService.GenericMessageBoxResult.No)
                    return;
            }
            foreach (PoolJuror pju in SelectedPoolJurors.ToList())
            {
                UnCheckInJuror(pju, true);
            }
        }

        /// <summary>
        /// The getter defaults to the first row of the selected attendance when none is set, and
        /// announces that choice to the view.
        /// </summary>
        public PoolAttendanceJuror SelectedPoolAttendanceJuror
        {
            get
            {
                if (_selectedPoolAttendanceJuror == null)
                {

                    if (SelectedPoolAttendance != null && SelectedPoolAttendance.PoolAttendanceJurors != null && SelectedPoolAttendance.PoolAttendanceJurors.Count > 0)
                    {
                        _selectedPoolAttendanceJuror = SelectedPoolAttendance.PoolAttendanceJurors.ElementAt(0);
                        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedPoolAttendanceJuror"));
                        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PoolAttendanceJurorSelected"));
                        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PoolAttendanceJurorNotSelected"));
                    }
                }
                return _selectedPoolAttendanceJuror;
            }
            set
            {
                _selectedPoolAttendanceJuror = value;
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedPoolAttendanceJuror"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PoolAttendanceJurorSelected"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PoolAttendanceJurorNotSelected"));
            }
        }

        public bool PoolAttendanceJurorSelected
        {
            get
            {
                if (SelectedPoolAttendanceJuror == null)
                    return false;
                else
                    return true;
            }
        }

        public bool PoolAttendanceJurorNotSelected
        {
            get
            {
                return !PoolAttendanceJurorSelected;
            }
        }

        /// <summary>
        /// Text bound to the pool ID box. Setting it does not load a pool; PoolIDChanged does, and
        /// SelectedPool writes the loaded pool's Id back here.
        /// </summary>
        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ID"));
            }
        }

        public ICommand PoolIDChangedCommand
        {
            get
            {
                return new DelegateCommand(new Action(PoolIDChanged));
            }
        }
        private void PoolIDChanged()
        {
            PoolIDChanged(true);
        }

        /// <summary>
        /// Opens the pool whose Id is typed in the ID box. Text that is not a number becomes 0 and
        /// ends in the not-found message. The current pool is saved first. A found pool is assigned
        /// through null so the setter fully resets, then selections default, metric inputs are set
        /// and grid filters clear unless clearFilters is false. A missing pool restores the box to
        /// the open pool's Id, or to empty.
        /// </summary>
        private void PoolIDChanged(bool clearFilters = true)
        {
            if (ID.IsEmpty())
                return;
            string id2 = ID;


            Int64 id = 0;
            Int64.TryParse(ID, out id);

            this.Save();
            try
            {
                IsBusy = true;
                DoEvents();

                DateTime startTime = DateTime.Now;

                TraceLogging.LogInfo(String.Format("Open Pool Start Id={0}", id));
                Pool newpool = ServiceLocator.PanelManagementService.GetPool(id);
                if (newpool != null && newpool.Id > 0)
                {
                    SelectedPool = null;
                    SelectedPool = newpool;
                    SelectedPoolGroup = null;
                    SelectedPoolAttendance = null;
                    UpdateMovedJurorDesc();
                    CheckForDefaultingAttendanceDate();

                    if (SelectedPool != null)
                    {
                        SelectedPool.SelectedGroupForMetric = this.SelectedPoolGroup;
                        SelectedPool.SelectedAttendanceForMetric = this.SelectedPoolAttendance;
                        SelectedPool.AllowNonCheckedInJurorsOnPanelForMetric = Singleton.Setting.AllowNonCheckedInJurorsOnPanel;
                        SelectedPool.OnMetricsChanged();
                    }
                    if (clearFilters == true)
                    {
                        this.GetEvent<ClearGridFilters>().Publish(GridToClear.Checkin);
                    }
                    RefreshList();
                }
                else
                {
                    _messageBoxService.Show("Pool ID: " + id2 + " not found", "Pool ID Not Found");
                    if (SelectedPool == null)
                        ID = "";
                    else
                        ID = SelectedPool.Id.ToString();
                }

                DateTime endTime = DateTime.Now;
                TimeSpan ts = endTime.Subtract(startTime);

                string s = String.Format(" OpenPool Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", ts.TotalSeconds, ts.TotalMilliseconds, ts.TotalMinutes);
                TraceLogging.LogInfo("Open Pool End");
                TraceLogging.LogInfo(s);
                TraceLogging.LogInfo("");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Shown only when non-checked-in jurors are not allowed on panels; MetricHeight grows when
        /// it is shown.
        /// </summary>
        public bool ShowPresentMetric
        {
            get
            {
                return !Singleton.Setting.AllowNonCheckedInJurorsOnPanel;
            }
        }

        public bool ShowPartialDays
        {
            get
            {
                return Singleton.Setting.AllowPartialDayAttendance;
            }
        }

        /// <summary>
        /// Each Show property combines its setting with AttendanceSelected, so payment columns
        /// appear only once an attendance date is chosen. Miles, meals, lodging, parking, misc fee
        /// and override pay also need ShowExtraPaymentFieldsForPools.
        /// </summary>
        public bool ShowDonatePay
        {
            get
            {
                return Singleton.Setting.ShowDonatePay && AttendanceSelected;
            }
        }

        public bool ShowDonatePayTo
        {
            get
            {
                return Singleton.Setting.ShowDonatePayTo && AttendanceSelected;
            }
        }

        public bool ShowEmployeerPaid
        {
            get
            {
                return Singleton.Setting.ShowEmployerPaid && AttendanceSelected;
            }
        }

        public bool ShowEmployeerPaidDays
        {
            get
            {
                return Singleton.Setting.ShowEmployerPaidDays && AttendanceSelected;
            }
        }

        public bool ShowMiles
        {
            get
            {
                return Singleton.Setting.ShowMiles && AttendanceSelected && Singleton.Setting.ShowExtraPaymentFieldsForPools;
            }
        }

        public bool ShowMeals
        {
            get
            {
                return Singleton.Setting.ShowMeals && AttendanceSelected && Singleton.Setting.ShowExtraPaymentFieldsForPools;
            }
        }

        public bool ShowLodging
        {
            get
            {
                return Singleton.Setting.ShowLodging && AttendanceSelected && Singleton.Setting.ShowExtraPaymentFieldsForPools;
            }
        }

        public bool ShowParking
        {
            get
            {
                return Singleton.Setting.ShowParking && AttendanceSelected && Singleton.Setting.ShowExtraPaymentFieldsForPools;
            }
        }

        public bool ShowMiscFee
        {
            get
            {
                return Singleton.Setting.ShowMiscFee && AttendanceSelected && Singleton.Setting.ShowExtraPaymentFieldsForPools;
            }
        }

        public bool ShowOverridePayOption
        {
            get
            {
                return Singleton.Setting.ShowOverridePayOption && AttendanceSelected && Singleton.Setting.ShowExtraPaymentFieldsForPools;
            }
        }

        public bool ShowOptionToWaivePayment
        {
            get
            {
                return Singleton.Setting.ShowOptionToWaivePayment && AttendanceSelected;
            }
        }

        public ICommand ShowDocumentsCommand
        {
            get
            {
                return new DelegateCommand(new Action(ShowDocuments));
            }
        }
        /// <summary>
        /// Opens the document window for the selected juror with a freshly loaded Juror. Documents
        /// linked to a pool juror but without a pool get their PoolId filled in: from this juror's
        /// pool when the link is to this record, otherwise from the linked pool juror read from the
        /// service. The juror is saved afterwards and the document icon refreshed.
        /// </summary>
        public void ShowDocuments()
        {
            if (SelectedPoolJuror == null)
            {
                _messageBoxService.Show("Please select a Juror.", "Juror Not Selected");
                return;
            }
            DocumentParms parms = new DocumentParms();
            SelectedPoolJuror.Juror = ServiceLocator.JurorService.ById(SelectedPoolJuror.JurorId.GetValueOrDefault());
            parms.Juror = SelectedPoolJuror.Juror;
            parms.PoolId = SelectedPoolJuror.PoolId.GetValueOrDefault();
            parms.PoolJurorId = SelectedPoolJuror.Id;
            foreach (Document doc in parms.Juror.Documents)
            {
                if (doc.PoolJurorId.GetValueOrDefault() > 0 && doc.PoolId <= 0)
                {
                    if (doc.PoolJurorId.GetValueOrDefault() == SelectedPoolJuror.Id)
                    {
                        doc.PoolId = SelectedPoolJuror.PoolId.GetValueOrDefault();
                    }
                    else
                    {
                        PoolJuror poolj = ServiceLocator.PoolJurorService.ById(doc.PoolJurorId.GetValueOrDefault());
                        if (poolj != null)
                        {
                            doc.PoolId = poolj.PoolId.GetValueOrDefault();
                            doc.OnPoolJurorIdChanged();

                        }
                    }
                }
            }
            NavigationController.ShowDocumentWindow(parms);
            try
            {
                IsBusy = true;
                DoEvents();
                SelectedPoolJuror.Juror = ServiceLocator.JurorManagementService.SaveJuror(parms.Juror);
            }
            finally
            {
                IsBusy = false;
            }
            SelectedPoolJuror.OnDocumentStateChanged();

        }

        public ICommand ShowExcuseWindowCommand
        {
            get
            {
                return new DelegateCommand(new Action(ShowExcuseWindow));
            }
        }
        /// <summary>
        /// Opens the excusal window for the selection and then refreshes pool metrics. When a
        /// document was added, each selected juror is reloaded by ID search. Documents not yet
        /// held, compared by Id, are merged in, and those missing a pool get this pool's Id. A
        /// search that does not return exactly one juror leaves that juror unchanged.
        /// </summary>
        public void ShowExcuseWindow()
        {
            if (SelectedPoolJurors == null || SelectedPoolJurors.Count == 0)
            {
                _messageBoxService.Show("No Jurors are selected", "Jurors Not Selected");
                return;
            }
            JurorExcusalParms parms = new JurorExcusalParms();
            parms.Pool = SelectedPool;
            parms.SelectedPoolJurors = SelectedPoolJurors;
            parms = NavigationController.ShowJurorExcusalView(parms);
            SelectedPool.OnMetricsChanged();

            if (parms.AddedDocument)
            {
                foreach (PoolJuror pj in SelectedPoolJurors)
                {
                    JurorSearchFilter filter = new JurorSearchFilter();
                    filter.SearchText = pj.JurorId.GetValueOrDefault().ToString();
                    filter.IDSearchOnly = true;
                    List<Juror> jurors;
                    try
                    {
                        IsBusy = true;
                        DoEvents();
                        jurors = ServiceLocator.JurorManagementService.GetJurorsBySearchFilter(filter);
                        if (jurors.Count == 1)
                        {
                            Juror juror = jurors[0];
                            bool found = false;
                            foreach (Document newdoc in juror.Documents)
                            {
                                found = pj.Juror.Documents.Any(t => t.Id == newdoc.Id);
                                if (found == false)
                                {
                                    pj.Juror.Documents.Add(newdoc);
                                    if (newdoc.PoolJurorId.GetValueOrDefault() > 0 && newdoc.PoolId <= 0)
                                    {
                                        newdoc.PoolId = SelectedPool.Id;
                                        newdoc.OnPoolJurorIdChanged();
                                    }
                                }

                            }
                            pj.OnDocumentStateChanged();  //to update icon
                        }
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }

            }

        }
        public ICommand EditJurorCommand
        {
            get
            {
                return new DelegateCommand(new Action(EditJuror));
            }
        }
        /// <summary>
        /// Reloads the juror before the edit dialog so it edits current data. It then copies the
        /// returned Juror back and refreshes the notify-by display. The dialog's PoolJuror is the
        /// selected instance itself.
        /// </summary>
        private void EditJuror()
        {
            if (SelectedPoolJuror == null)
            {
                _messageBoxService.Show("Please select a Juror", "No Juror Selected");
                return;
            }
            EditJurorParms parms = new EditJurorParms();
            parms.PoolJuror = this.SelectedPoolJuror;
            parms.PoolJuror.Juror = ServiceLocator.JurorService.ById(SelectedPoolJuror.JurorId.GetValueOrDefault());
            parms = NavigationController.ShowEditJurorView(parms);
            SelectedPoolJuror.Juror = parms.PoolJuror.Juror;
            SelectedPoolJuror.OnNotifyByChanged();
        }

        /// <summary>
        /// Runs a pool-scoped report for the open pool with an empty jurorid child parameter.
        /// </summary>
        private void ShowReport(string programcontrol)
        {
            ShowReport(programcontrol, "poolid", SelectedPool.Id.ToString());
        }

        /// <summary>
        /// Refuses when the multi-selection is empty, otherwise runs the report with the selected
        /// jurors' IDs as the jurorid child parameter.
        /// </summary>
        private void ShowReportSelectedJurors(string programcontrol)
        {
            if (SelectedPoolJurors?.Count==0)
            {
                _messageBoxService.Show("No Jurors Are Selected in Grid", "No Jurors Selected");                
                return;
            }
            ShowReport(programcontrol, "poolid", SelectedPool.Id.ToString(), true);
        }

        /// <summary>
        /// Built once from reports flagged IsCheckInGroup, sorted by description. Each menu command
        /// captures its own report from the loop variable, so each item runs its own report.
        /// PrintList2 keeps only reports with a juror parameter and runs them for the selected
        /// jurors.
        /// </summary>
        public ObservableCollection<ContextMenuVM> PrintList
        {
            get
            {
                if (_printList == null)
                {
                    _printList = new ObservableCollection<ContextMenuVM>();

                    foreach (Report report in Singleton.Reports.Where(t=>t.IsCheckInGroup).OrderBy(t=>t.SimpleDescription))
                    {
                        _printList.Add(new ContextMenuVM() { Displayname = report.SimpleDescription, MyContextMenuCommand = new DelegateCommand(delegate () { ShowReport(report.ProgramControl); }) });
                    }
                }

                return _printList;
            }
        }

        public ObservableCollection<ContextMenuVM> PrintList2
        {
            get
            {
                if (_printList2 == null)
                {
                    _printList2 = new ObservableCollection<ContextMenuVM>();

                    foreach (Report report in Singleton.Reports.Where(t => t.IsCheckInGroup && t.HasJurorParameter).OrderBy(t => t.SimpleDescription))
                    {
                        _printList2.Add(new ContextMenuVM() { Displayname = report.SimpleDescription, MyContextMenuCommand = new DelegateCommand(delegate () { ShowReportSelectedJurors(report.ProgramControl); }) });
                    }
                }

                return _printList2;
            }
        }

        public string KioskToolTip
        {
            get
            {
                return "Show Check-in Kiosk\n(Press Ctrl+F4 to Close Kiosk Window)";
            }
        }

        public ICommand ShowKioskCommand
        {
            get
            {
                return new DelegateCommand(new Action(ShowKiosk));
            }
        }
        /// <summary>
        /// Shows the check-in kiosk for the open pool, the selected attendance and the group. The
        /// kiosk setting must be on, and a pool and an attendance must be selected. The pool is
        /// saved first. When the kiosk window returns, the pool is reopened by Id with defaults and
        /// metrics reapplied, so the front counter sees kiosk check-ins without a manual refresh.
        /// </summary>
        private void ShowKiosk()
        {
            if(Singleton.Setting.EnableCheckinKiosk == false)
            {
                _messageBoxService.Show("Checkin Kiosk is not currently enabled, turn this on in Admin->Settings 'EnableCheckinKiosk'", "Kiosk Not Enabled");
                return;
            }
            if (SelectedPool == null)
            {
                _messageBoxService.Show("Pool not open.", "Cannot Show KIOSK");
                return;
            }
            if (SelectedPoolAttendance == null)
            {
                _messageBoxService.Show("Pool Attendance not selected.", "Cannot Show KIOSK");
                return;
            }

            Save();

            KioskParms parms = new KioskParms();
            parms.CheckinViewModel = this;
            parms.Pool = SelectedPool;
            parms.PoolAttendance = SelectedPoolAttendance;
            parms.PoolGroup = SelectedPoolGroup;
            parms = NavigationController.ShowKioskView(parms);

            //this way so that front counter doesn't need to click cancel to refresh screen
            long id = SelectedPool.Id;
            SelectedPool = null;
            OpenPool(id);
            CheckForDefaultingAttendanceDate();
            if (SelectedPool != null)
            {
                SelectedPool.SelectedGroupForMetric = this.SelectedPoolGroup;
                SelectedPool.SelectedAttendanceForMetric = this.SelectedPoolAttendance;
                SelectedPool.AllowNonCheckedInJurorsOnPanelForMetric = Singleton.Setting.AllowNonCheckedInJurorsOnPanel;
                SelectedPool.OnMetricsChanged();
            }
            RefreshList();
        }

        /// <summary>
        /// Also the handler for the open pool's PoolMessage event; DoEvents lets the new text paint
        /// before the calling work continues.
        /// </summary>
        private void DisplayMessage(string message)
        {
            ProcessingMessage = message;
            DoEvents();
        }

        public bool ShowUpdateMiles
        {
            get
            {
                return Singleton.Setting.ShowUpdateMiles;
            }
        }


        public ICommand GetJurorMilesCommand
        {
            get
            {
                return new DelegateCommand(new Action(GetJurorMiles));
            }
        }
        /// <summary>
        /// Reloads the pool with RefreshScreen so mileage is computed on current data, then asks
        /// the service to update juror miles for it. The finally block resets the message through
        /// its backing field, which raises no change notification.
        /// </summary>
        private void GetJurorMiles()
        {
            if (SelectedPool == null)
                return;
            try
            {
                IsBusy = true;
                DisplayMessage("Getting Juror Miles...");
                DoEvents();
                this.RefreshScreen();
                ServiceLocator.VenireService.UpdateJurorMiles(SelectedPool);
            }
            finally
            {
                IsBusy = false;
                _processingMessage = "Processing...";
            }
        }

        public ICommand ShowPoolAuditsCommand
        {
            get
            {
                return new DelegateCommand(new Action(ShowPoolAudits));
            }
        }
        /// <summary>
        /// Collects the IDs of the pool, its attendances, groups and pool jurors, keyed by entity
        /// name, and opens the audit window for them. Nothing opens for an unsaved or missing pool.
        /// </summary>
        private void ShowPoolAudits()
        {
            try
            {
                IsBusy = true;
                DisplayMessage("Processing...");
                if (SelectedPool != null && SelectedPool.Id > 0)
                {
                    Dictionary<string, List<long>> dict = new Dictionary<string, List<long>>()
                    {
                        {"Pool" , new List<long> { SelectedPool.Id } },
                        {"PoolAttendance" , SelectedPool.PoolAttendances.Select(x=>x.Id).ToList()},
                        {"PoolGroup" , SelectedPool.PoolGroups.Select(x=>x.Id).ToList()},
                        {"PoolJuror" , SelectedPool.PoolJurors.Select(x=>x.Id).ToList()}
                    };
                    NavigationController.ShowAuditWindow(dict, "Pool Audits");
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

    }
}
