/*
 * Runs the self-service check-in kiosk. A lookup entry, typed or received from a serial card
 * swiper, is validated by LookupJuror against the current pool. CheckinJuror then copies the
 * question answers onto the pool juror, checks it in through the shared check-in view model with
 * retries, and can print up to two reports. Mutually exclusive Show* panels drive the screen, and
 * the message panels return to lookup through a single five-second timer. Singleton.Setting
 * switches most behaviour, chiefly ShowAltKioskView, which picks between the Alt/Opt answer set
 * and the EmployeerPays/DonatePay answer set.
 */
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.WPF.Commands;
using Jury.WPF.Events;
using Jury.WPF.Reports;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using Telerik.Windows.Controls;
using Jury.WPF.Utility.NavigationUtilities.ControlWindow;
using Jury.WPF.Utility.NavigationUtilities;
using System.ComponentModel;
using System.IO.Ports;
using System;
using System.Linq;
using System.Timers;
using System.Windows.Input;
using Jury.Infrastructure.CrossCutting.Utilities.TimeDelay;
using Jury.WPF.Views.Shared;
using Jury.WPF.Views.Shared.Crystal;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Jury.WPF.ViewModels
{
    /// <summary>
    /// Serves as the data context of the kiosk view and raises its own PropertyChanged for every
    /// bindable value. Derived values such as ShowJuror, IsAltEmpSelected and GoodTextNumber are
    /// re-announced from the setters of the values they depend on.
    /// </summary>
    public class KioskViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Serial listener for the card swiper. It exists only when the DLSwipe setting is
        /// non-empty, and is created either by the constructor or lazily by StartListening.
        /// </summary>
        private SerialEater _serialPort;
        /// <summary>
        /// Timer that repeatedly calls Singleton.StartKioskManager; it is created on the first read
        /// of Timer2.
        /// </summary>
        private System.Windows.Forms.Timer _timer2;
        private Action _timerAction2;
        private string _lookupID = "";
        private bool _isBusy = false;
        private KioskParms _parms = null;
        /// <summary>
        /// Re-entrancy guard for CheckinJuror. It is set at the start and cleared in the outermost
        /// finally, so a second trigger that arrives while a check-in runs returns at once, for
        /// example input handled while DoEvents pumps the dispatcher.
        /// </summary>
        private bool _checkingIn = false;
        private string _processingMessage = "Checking In...";
        private bool _showLookup = true;
        private bool _showJurorInfo = true;
        private bool _showCounterMessage = true;
        private bool _showCounterMessage2 = true;
        private bool _showEmployeePaysQuestion = true;
        private bool _showDonatePayQuestion = true;
        private bool _showEmailPhoneQuestion = true;
        private bool _showThankyouMessage = true;
        private bool _showInCompleteQuestionaireMessage = true;
        private PoolJuror _selectedPoolJuror = null;
        /// <summary>
        /// Single-shot delay timer used by PerformDelayedAction. _timerAction holds the one pending
        /// action, so a newer request replaces an older one that has not yet run.
        /// </summary>
        private System.Windows.Forms.Timer _timer;
        private Action _timerAction;
        /// <summary>
        /// Alternate-view answers. The Alt* trio answers the employer-pays question, and the Opt*
        /// pairs answer donate-pay and notification sign-up; ClearJuror resets all seven to false.
        /// </summary>
        public bool _altEmpPays = false;
        public bool _altEmpNotPays = false;
        public bool _altEmpRetPays = false;
        public bool _optDoNotDonatePay = false;
        public bool _optDonatePay = false;
        public bool _optDoNotSignUpForNotifications = false;
        public bool _optSignUpForNotifications = false;
        private string _email = "";
        private string _textingNumber = "";
        /// <summary>
        /// Font and brush caches. The brush getters fill them from setting strings and freeze them
        /// once created.
        /// </summary>
        private System.Windows.Media.FontFamily _kioskFont = null;
        private Brush _windowBackColor = null;
        private Brush _panelBackColor = null;
        private Brush _panelForeColor = null;
        private Brush _jurorForeColor = null;
        /// <summary>
        /// Records that the warning-sound path has been resolved once. _soundFile stays empty when
        /// warning.mp3 is not beside the assembly.
        /// </summary>
        private bool _fileInit = false;
        /// <summary>
        /// A single player is reused for every warning sound; PlayWarningSound closes it before
        /// reopening the file.
        /// </summary>
        private System.Windows.Media.MediaPlayer MediaPlayer = new System.Windows.Media.MediaPlayer();
        private String _soundFile = "";
        /// <summary>
        /// Donation accounts for the donate-pay list, built once on the first read of GLNumbers.
        /// </summary>
        private ObservableCollection<GLNumber> _glNumbers;
        /// <summary>
        /// Normal-view answers, copied onto the pool juror by CheckinJuror only when the matching
        /// ShowKiosk* setting is on. NumberofDays starts at DefaultEmployerPaidDays, and ClearJuror
        /// restores it to that value.
        /// </summary>
        private bool _employeerPays = false;
        private bool _donatePay = false;
        private int _numberofDays = 0;
        private GLNumber _selectedGLNumber = null;
        /// <summary>
        /// Marks that CheckinJuror has already shown the pay questions once for this juror, so the
        /// next call goes on to the actual check-in.
        /// </summary>
        private bool _continueCheckin = false;
        /// <summary>
        /// Current logo image. Its setter disposes the stream of the image it replaces.
        /// </summary>
        private BitmapImage _countyLogoImage;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// In the designer only the font, the main-window hiding, the default day count and the
        /// lookup panel are set up. At runtime the constructor also loads the county logo, starts
        /// the swipe listener when one is configured, and starts Timer2.
        /// </summary>
        public KioskViewModel():base()
        {
            if (!NavigationController.IsInDesignMode)
            {
                SetCountyLogo(Singleton.Setting.GetCountyLogoBytes());

                if (!Singleton.DLSwipe.IsEmpty())
                {
                    // An open cash payment view model is told to stop listening before the kiosk
                    // starts its own listener on the DLSwipe setting.
                    if ((CashPaymentControl.GetInstance() != null) && (CashPaymentControl.GetInstance().DataContext != null))
                    {
                        (CashPaymentControl.GetInstance().DataContext as CashPaymentViewModel).StopListening();
                    }
                    _serialPort = new SerialEater();
                    _serialPort.Listen(Singleton.DLSwipe);
                    // Each swipe raises DataRead, and Port_Data feeds the data into the same
                    // lookup path as typed input.
                    _serialPort.DataRead += new SerialEater.SerialDataHandler(Port_Data);
                }

                Timer2.Start();
            }

            KioskFont = new FontFamily(Singleton.Setting.KioskFont);
            // The main window is hidden while the kiosk is shown. Fail and Success make it visible
            // again before closing the kiosk view.
            MainWindow.GetInstance().Opacity = 0;
            MainWindow.GetInstance().Visibility = System.Windows.Visibility.Hidden;

            NumberofDays = Singleton.Setting.DefaultEmployerPaidDays;

            // Every panel flag starts true in its field; setting ShowLookup true switches all the
            // others off, so the kiosk opens on the lookup panel alone.
            ShowLookup = true;
        }

        /// <summary>
        /// Pauses the swipe listener without discarding it, so StartListening can resume it.
        /// Nothing happens when the DLSwipe setting is empty.
        /// </summary>
        public void StopListening()
        {
            if (!Singleton.DLSwipe.IsEmpty())
            {
                if (_serialPort != null)
                {
                    _serialPort.StopListening();
                }
            }
        }

        /// <summary>
        /// Resumes listening, first creating and wiring a SerialEater if none exists yet. Nothing
        /// happens when the DLSwipe setting is empty.
        /// </summary>
        public void StartListening()
        {
            if (!Singleton.DLSwipe.IsEmpty())
            {
                if (_serialPort == null)
                {
                    _serialPort = new SerialEater();
                    _serialPort.Listen(Singleton.DLSwipe);
                    _serialPort.DataRead += new SerialEater.SerialDataHandler(Port_Data);
                }
                _serialPort.StartListening();
            }
        }

        /// <summary>
        /// Swipe data is placed in LookupID, so LookupJuror treats it exactly like a typed and
        /// submitted entry.
        /// </summary>
        private void Port_Data(string data)
        {
            LookupID = data;
            LookupJuror();
        }

        /// <summary>
        /// Created lazily with a five-second interval; the constructor starts it outside design
        /// mode.
        /// </summary>
        public System.Windows.Forms.Timer Timer2
        {
            get
            {
                if (_timer2 == null)
                {
                    _timer2 = new System.Windows.Forms.Timer();
                    _timer2.Interval = 5000; //every 5 seconds
                    _timer2.Tick += new EventHandler(TimerEvent2);
                }
                return _timer2;
            }
        }

        /// <summary>
        /// The timer is stopped before StartKioskManager and restarted after it. A tick therefore
        /// cannot fire during the call, and the next five seconds count from when the call returns.
        /// </summary>
        void TimerEvent2(object sender, EventArgs e)
        {
            Timer2.Stop();

            Singleton.StartKioskManager();

            Timer2.Start();
        }

        /// <summary>
        /// DisplayMessage turns this on, and the finally blocks in CheckinJuror turn it off again.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set 
            {
                _isBusy = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
                }
            }
        }

        public KioskParms Parms
        {
            get { return _parms; }
            set
            {
                _parms = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
                }
            }
        }

        /// <summary>
        /// Closing through this command needs an override that grants RightConstants.ViewOther. A
        /// new command object is created on every read.
        /// </summary>
        public ICommand FailCommand
        {
            get
            {
                return new SimpleDelegateCommand(Fail);
            }
        }

        /// <summary>
        /// If the override window reports failure, the kiosk stays open. Otherwise AllowClose is
        /// set on the shared parameters before CloseKioskView runs, and the main window is
        /// restored.
        /// </summary>
        private void Fail()
        {
            OverrideParams op = new OverrideParams();
            op.Permissions = RightConstants.ViewOther.ToString();
            op.Prompt = "Close KIOSK Window";
            NavigationController.ShowOverrideWindow(op);
            if (op.OverrideSucceeded == false)
            {
                return;
            }

            Parms.AllowClose = true;
            MainWindow.GetInstance().Opacity = 100;
            MainWindow.GetInstance().Visibility = System.Windows.Visibility.Visible;
            NavigationController.CloseKioskView();
        }

        public ICommand SuccessCommand
        {
            get
            {
                return new SimpleDelegateCommand(Success);
            }
        }

        /// <summary>
        /// Closes the kiosk without an override prompt and restores the main window that the
        /// constructor hid.
        /// </summary>
        private void Success()
        {
            Parms.AllowClose = true;
            DisplayMessage("Checking In...");
            MainWindow.GetInstance().Opacity = 100;
            MainWindow.GetInstance().Visibility = System.Windows.Visibility.Visible;
            NavigationController.CloseKioskView();
        }

        public ICommand LookupJurorCommand
        {
            get
            {
                return new DelegateCommand(LookupJuror);
            }
        }

        /// <summary>
        /// Bound to the lookup field and also written by Port_Data. Every path through LookupJuror
        /// clears it.
        /// </summary>
        public string LookupID
        {
            get { return _lookupID; }
            set 
            {
                _lookupID = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("LookupID"));
                }
            }
        }

        /// <summary>
        /// Validates LookupID and moves to the next panel. Most rejections clear the entry and
        /// route to ShowNotMeMessage. In the normal view, excused or called-off jurors get a
        /// message box and ClearJuror instead. An accepted juror either goes straight to
        /// CheckinJuror, for online check-ins, or is shown on the juror-info panel.
        /// </summary>
        private void LookupJuror()
        {
            // An entry that CompareValue turns into close leaves the kiosk, through the same
            // override prompt as FailCommand.
            if (LookupID.CompareValue() == "close")
            {
                LookupID = "";
                Fail();
                return;
            }

            // An empty entry or a lone 0 counts as a failed lookup and is not searched for.
            if (LookupID.IsEmpty() || LookupID.NullSafeTrim() == "0")
            {
                SelectedPoolJuror = null;
                LookupID = "";
                ShowNotMeMessage();
                return;
            }

            // The CheckinLookupUseJurorId setting decides which pool lookup runs:
            // GetJurorByJurorIdORDLNumber or GetJurorByBarCodeORDLNumber.
            var foundJuror = (Singleton.Setting.CheckinLookupUseJurorId ? Parms.Pool.GetJurorByJurorIdORDLNumber(LookupID) : Parms.Pool.GetJurorByBarCodeORDLNumber(LookupID));
           
            // A missing juror, or one whose Id is not positive, counts as not found. Both the raw
            // entry and the part that Pool.GetDLPart extracts from it are logged.
            if ((foundJuror == null) || (foundJuror.Id <= 0)) 
            { 
                SelectedPoolJuror = null;
                var parsedDL = Pool.GetDLPart(LookupID);
                TraceLogging.LogInfo("DL# Not Found: " + LookupID);
                TraceLogging.LogInfo("DL# License Parsed: " + parsedDL);
                LookupID = "";

                ShowNotMeMessage();
                return; //could not find juror
            }
            
            // When a specific group is selected (PoolGroup set and ALL false), the juror must
            // belong to it. Missing group numbers compare as 0 on both sides, so a juror with no
            // group matches a group with no number.
            if ((Parms.PoolGroup != null) && (Parms.PoolGroup.ALL == false) &&
                    (foundJuror.GroupNumber.GetValueOrDefault() != Parms.PoolGroup?.GroupNumber.GetValueOrDefault()))
            {
                TraceLogging.LogInfo("Kiosk Check: Juror Not In Group (juror number=" + foundJuror.JurorNumber.GetValueOrDefault() + ")");
                SelectedPoolJuror = null;
                LookupID = "";
                ShowNotMeMessage();
                return; //not the right group
            }

            // A juror who is already checked in is rejected instead of being checked in a second
            // time.
            if (foundJuror.IsCheckedIn == true)
            {
                TraceLogging.LogInfo("Kiosk Check: Juror Already Checked In (juror number=" + foundJuror.JurorNumber.GetValueOrDefault() + ")");
                SelectedPoolJuror = null;
                LookupID = "";
                ShowNotMeMessage();
                return; //already checked in
            }

            // From here on a juror is selected. Selecting switches off the lookup panel, except in
            // the alt view for an online check-in.
            SelectedPoolJuror = foundJuror;
            LookupID = "";
            // Soft and Hard both block an excused juror; any other validation type lets the
            // check-in continue.
            if (SelectedPoolJuror.Excused.GetValueOrDefault() == true)
            {
                switch (Singleton.Setting.CheckInExcuseValidationType)
                {
                    case CheckInExcuseCheckType.Soft:
                    case CheckInExcuseCheckType.Hard:
                        {
                            if (Singleton.Setting.ShowAltKioskView)
                            {
                                // ShowNotMeMessage clears the selected juror, so no later step
                                // runs for this juror.
                                ShowNotMeMessage();
                                return;
                            }
                            else
                            {
                                _messageBoxService.Show("You are currently showing as Excused - cannot complete checkin. Please speak with someone at the front counter.", "Cannot Checkin");
                                ClearJuror();
                                return;
                            }
                        }
                }
            }

            // The called-off check runs only when CheckInCalledOffGroupValidation is positive and
            // the juror's group is already among Parms.Pool.PoolGroups with a positive Id.
            // Otherwise jurorPoolGroup stays null and the check is skipped.
            PoolGroup jurorPoolGroup = null;
            if (Singleton.Setting.CheckInCalledOffGroupValidation > 0)
            {
                //see if the juror's group was already retrieved
                jurorPoolGroup = Parms.Pool.PoolGroups.FirstOrDefault(t => t.GroupNumber.GetValueOrDefault() == SelectedPoolJuror.GroupNumber.GetValueOrDefault());
            }

            if ((jurorPoolGroup != null) && (jurorPoolGroup.Id > 0))
            {
                //it was already retrieved!
                if (jurorPoolGroup.CalledOffByPhone.GetValueOrDefault() == true)
                {
                    // As with excused jurors, Soft and Hard both block a group that was called off
                    // by phone; other types fall through.
                    switch (Singleton.Setting.CheckInCalledOffGroupValidationType)
                    {
                        case CheckInCalledOffGroupCheckType.Soft:
                        case CheckInCalledOffGroupCheckType.Hard:
                            {
                                if (Singleton.Setting.ShowAltKioskView)
                                {
                                    ShowNotMeMessage();
                                    return;
                                }
                                else
                                {
                                    _messageBoxService.Show("You are currently in a called off group - cannot complete checkin. Please speak with someone at the front counter.", "Cannot Checkin");
                                    ClearJuror();
                                    return;
                                }
                            }
                    }
                }
            }
            if (this.SelectedPoolJuror != null)
            {
                // A juror who checked in online already answered the pay questions. The stored
                // answers are loaded into AltEmpPays, OptDonatePay and SelectedGLNumber, and the
                // check-in runs at once. The account is matched by DonatePayToId, and a null
                // result from FirstOrDefault leaves no account selected.
                if (SelectedPoolJuror.OnlineCheckedIn.GetValueOrDefault() == true)
                {
                    AltEmpPays = SelectedPoolJuror.EmployeerPaid.GetValueOrDefault();
                    OptDonatePay = SelectedPoolJuror.DonatePay.GetValueOrDefault();
                    if (OptDonatePay && GLNumbers != null && GLNumbers.Count > 0)
                    {
                        SelectedGLNumber = GLNumbers.FirstOrDefault(t => t.Id == SelectedPoolJuror.DonatePayToId.GetValueOrDefault());
                    }
                    CheckinJuror();
                    return;
                }
            }
            // Every other juror is shown the juror-info panel, and the question flow continues
            // from the kiosk commands such as NavigatetoEmpOptionsCommand.
            ShowJurorInfo = true;
            this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.Kiosk_LookupField, this));
        }

        public ICommand CheckToDonatePayCommand
        {
            get
            {
                return new DelegateCommand(CheckToDonatePay);
            }
        }

        public bool ShowKioskDonatePay
        {
            get
            {
                return Singleton.Setting.ShowKioskDonatePay;
            }
        }

        /// <summary>
        /// Step after the employer question: the donate question when it is enabled, otherwise the
        /// email/phone step.
        /// </summary>
        private void CheckToDonatePay()
        {
            if (Singleton.Setting.ShowKioskDonatePay == true)
            {
                ShowDonatePayQuestion = true;
                return;
            }
            CheckToAskEmailPhone();
        }

        public ICommand CheckToAskEmailPhoneCommand
        {
            get
            {
                return new DelegateCommand(CheckToAskEmailPhone);
            }
        }

        private void CheckToAskEmailPhone()
        {
            CheckToAskEmailPhone(false);
        }

        /// <summary>
        /// jurorPreivouslyCheckedIn is passed on to CheckinJuror so that stored pay answers are
        /// left alone. The email/phone question can appear only in the alt view, because
        /// ShowKioskOptionEmailPhone is false otherwise.
        /// </summary>
        private void CheckToAskEmailPhone(bool jurorPreivouslyCheckedIn)
        {
            if (ShowKioskOptionEmailPhone == true)
            {
                ShowEmailPhoneQuestion = true;
                return;
            }
            CheckinJuror(jurorPreivouslyCheckedIn);
        }

        public ICommand CheckinJurorCommand
        {
            get
            {
                return new DelegateCommand(CheckinJuror);
            }
        }

        private void CheckinJuror()
        {
            CheckinJuror(false);
        }

        /// <summary>
        /// Records the check-in for SelectedPoolJuror. In order, it may stop to show the pay
        /// questions, copies the answers onto the pool juror, saves notification details, and calls
        /// Parms.CheckinViewModel.CheckInJuror with retries. It then shows the success message,
        /// prints the configured reports and picks the closing panel. A failure after the last
        /// retry reaches the caller once IsBusy and _checkingIn have been reset.
        /// </summary>
        private void CheckinJuror(bool jurorPreivouslyCheckedIn)
        {
            if (_checkingIn)
            {
                return;
            }
            _checkingIn = true;
            try
            {
                // Two-pass gate for the normal view. For a juror who did not check in online, with
                // any pay question enabled, the first call only sets ContinueCheckin and shows the
                // employer question. A later call, with ContinueCheckin now true, carries on;
                // CancelCheckIn and ClearJuror reset the flag.
                if (Singleton.Setting.ShowAltKioskView == false)
                {
                    if (SelectedPoolJuror.OnlineCheckedIn.GetValueOrDefault() == false)
                    {
                        if ((ShowKioskEmployeerPays == true) || (ShowKioskEmployeerPaysList == true) || (ShowKioskDonatePay == true) || (ShowKioskDonatePayList == true))
                        {
                            if (ContinueCheckin == false)
                            {
                                ContinueCheckin = true;
                                ShowEmployeePaysQuestion = true;
                                this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.Kiosk_EmployeerField, this));
                                return;
                            }
                        }
                    }
                }

                try
                {
           
                    DisplayMessage("Checking In...");
                    // With SkipKioskPayQuestionsIfJurorAnsweredPreviously on, a juror whom the
                    // venire service reports as on a panel or recently checked in keeps the pay
                    // answers already stored on the record.
                    if (Singleton.Setting.SkipKioskPayQuestionsIfJurorAnsweredPreviously == true)
                    {
                        if (JurorPreivouslyCheckedIn() == true)
                        {
                            jurorPreivouslyCheckedIn = true;
                        }
                    }
                    if (Singleton.Setting.ShowAltKioskView == false)
                    {
                        // The normal view copies each answer only when its question is enabled, so
                        // a disabled question never overwrites the record. The donation account is
                        // set only when the juror chose to donate and an account is selected.
                        if ((jurorPreivouslyCheckedIn == false) && (SelectedPoolJuror.OnlineCheckedIn.GetValueOrDefault() == false))
                        {
                            if (ShowKioskEmployeerPays == true)
                            {
                                SelectedPoolJuror.EmployeerPaid = EmployeerPays;
                            }

                            if (ShowKioskEmployeerPaysList == true)
                            {
                                SelectedPoolJuror.EmployeerPaidDays = NumberofDays;
                            }

                            if (ShowKioskDonatePay == true)
                            {
                                SelectedPoolJuror.DonatePay = DonatePay;
                            }

                            if (ShowKioskDonatePayList == true)
                            {
                                if (SelectedGLNumber != null && DonatePay)
                                {
                                    SelectedPoolJuror.DonatePayToId = SelectedGLNumber.Id;
                                }
                            }
                        }
                    }
                    else //alt kiosk mode
                    {
                        // The alt view writes the employer and donate answers unless the juror
                        // checked in previously; here AltEmpPays alone sets EmployeerPaid.
                        if (jurorPreivouslyCheckedIn == false)
                        {
                            SelectedPoolJuror.EmployeerPaid = AltEmpPays;
                            SelectedPoolJuror.DonatePay = OptDonatePay;
                            if (OptDonatePay && SelectedGLNumber != null)
                            {
                                SelectedPoolJuror.DonatePayToId = SelectedGLNumber.Id;
                            }
                        }

                        // Sign-up saves the email and texting number. The juror is copied first so
                        // that GetChanges can describe the edit. The edited juror is saved and
                        // replaced by the returned copy, and a history entry is added only when
                        // something changed.
                        if (OptSignUpForNotifications)
                        {
                            var oldJuror = SelectedPoolJuror.Juror.Copy();
                            SelectedPoolJuror.Juror.Email = Email;
                            SelectedPoolJuror.Juror.TextingNumber = TextingNumber;
                            SelectedPoolJuror.Juror.UpdateNotificationlevel();
                            var changes = SelectedPoolJuror.Juror.GetChanges(oldJuror);
                            SelectedPoolJuror.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(SelectedPoolJuror.Juror);

                            if (!changes.IsEmpty())
                            {
                                AddJurorHistory(SelectedPoolJuror, "Juror Edited from Kiosk", changes);
                            }
                        }
                        else if ((Singleton.Setting.ShowBig2KioskView) || (Singleton.Setting.ShowBig3KioskView))
                        {
                            // Big2 and Big3 views take only a texting number, and only when at
                            // least ten characters remain after stripping punctuation;
                            // NotificationLevel is set to 0 here.
                            if (GoodTextNumber)
                            {
                                var oldJuror = SelectedPoolJuror.Juror.Copy();
                                SelectedPoolJuror.Juror.TextingNumber = TextingNumber;
                                SelectedPoolJuror.Juror.NotificationLevel = 0;
                                var changes = SelectedPoolJuror.Juror.GetChanges(oldJuror);
                                SelectedPoolJuror.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(SelectedPoolJuror.Juror);

                                if (!changes.IsEmpty())
                                {
                                    AddJurorHistory(SelectedPoolJuror, "Juror Edited from Kiosk", changes);
                                }
                            }
                        }
                    }
                    // The shared check-in view model is pointed at this juror before its
                    // CheckInJuror runs.
                    Parms.CheckinViewModel.SelectedPoolJuror = SelectedPoolJuror;
                    int iNumRetrysPerformed = 0;

                    // Each failure is logged and retried after TimeDelay.ProcessTimeDelay with the
                    // retry count, up to TimeDelay.DefaultNumberofRetries retries. With a value of
                    // 3 there are four attempts: failures at counts 0, 1 and 2 retry, and the
                    // fourth failure is thrown. The final failure plays the warning sound and
                    // rethrows wrapped, with the original as the inner exception.
                    while (true)
                    {
                        try
                        {
                            Parms.CheckinViewModel.CheckInJuror(SelectedPoolJuror, true, false, false);
                            break;
                        }
                        catch (Exception ex)
                        {
                            if (iNumRetrysPerformed < TimeDelay.DefaultNumberofRetries)
                            {
                                TraceLogging.LogInfo("KioskViewModel.CheckinJuror - Retry iNumRetrysPerformed=" + iNumRetrysPerformed + " Exception=" + ex.ToString());
                                iNumRetrysPerformed++;
                                TimeDelay.ProcessTimeDelay(iNumRetrysPerformed);
                            }
                            else
                            {
                                PlayWarningSound();
                                throw new Exception("Kiosk CheckinJuror Failed Due To: " + ex.Message, ex);
                            }
                        }
                    }
                }
                finally
                {
                    // IsBusy is cleared even when the retries give up, so the kiosk is not left in
                    // its busy state.
                    IsBusy = false;
                }

                // Normal view only. Online check-ins prefer CheckinOnlineMessage and fall back to
                // CheckinMessage; other check-ins get CheckinMessage. In both, the two characters
                // backslash-n or a | become a line break, so A|B shows as two lines.
                if (Singleton.Setting.ShowAltKioskView == false)
                {
                    if (SelectedPoolJuror.OnlineCheckedIn.GetValueOrDefault() == true)
                    {
                        if (!Singleton.Setting.CheckinOnlineMessage.IsEmpty())
                        {
                            this._messageBoxService.Show(Singleton.Setting.CheckinOnlineMessage.Replace(@"\n", Environment.NewLine).Replace("|", Environment.NewLine), "Check-in Successful");
                        }
                        else
                        {
                            if (!Singleton.Setting.CheckinMessage.IsEmpty())
                            {
                                this._messageBoxService.Show(Singleton.Setting.CheckinMessage.Replace(@"\n", Environment.NewLine).Replace("|", Environment.NewLine), "Check-in Successful");
                            }
                        }
                    }
                    else
                    {
                        if (!Singleton.Setting.CheckinMessage.IsEmpty())
                        {
                            this._messageBoxService.Show(Singleton.Setting.CheckinMessage.Replace(@"\n", Environment.NewLine).Replace("|", Environment.NewLine), "Check-in Successful");
                        }
                    }
                }

                // Captured once before printing so that both reports use the same decision. The
                // first-run delay applies only if ReportsViewModel.ReportsRun was still 0.
                bool isReportRunAlready = false;
                if (ReportsViewModel.ReportsRun >= 1)
                {
                    isReportRunAlready = true;
                }

                // Printing switches to the Reports workspace and publishes OpenReportWithParms
                // with the juror ID plus a child parameter for the pool ID. It waits when needed,
                // switches back to CheckIn and prints through the reports view's model. IsBusy
                // stays on here when a second report follows.
                if (!Singleton.Setting.KioskCheckInAutoReport.IsEmpty())
                {
                    DisplayMessage("Printing...");
                    try
                    {
                        NavigationController.NavigateToWorkspace(Workspace.Reports);
                        ReportParms reportParms = ReportParms.Create(Singleton.Setting.KioskCheckInAutoReport, "JurorID", SelectedPoolJuror.JurorId.ToString(), false);
                        reportParms.ChildParms = new List<ReportParms>();
                        reportParms.ChildParms.Add(ReportParms.Create(Singleton.Setting.KioskCheckInAutoReport, "poolid", SelectedPoolJuror.PoolId.GetValueOrDefault().ToString(), false));
                        this.GetEvent<OpenReportWithParms>().Publish(reportParms);

                        if (isReportRunAlready == false)
                        {
                            // Busy-wait that keeps pumping the dispatcher so the report can load.
                            // For example, with a delay setting of 5 it loops on DoEvents for five
                            // seconds from waitUntil.
                            DateTime waitUntil = DateTime.Now;
                            while (DateTime.Now < waitUntil.AddSeconds(Singleton.Setting.CheckinReportFirstRunDelay))
                            {
                                DoEvents();
                            }
                        }

                        NavigationController.NavigateToWorkspace(Workspace.CheckIn);
                        ReportsView.GetInstance().VM.PrintReport(true);
                    }
                    finally
                    {
                        if (Singleton.Setting.KioskCheckInAutoReport2.IsEmpty())
                        {
                            IsBusy = false;
                        }
                    }
                }

                // The second report repeats the same steps with KioskCheckInAutoReport2 and always
                // clears IsBusy afterwards.
                if (!Singleton.Setting.KioskCheckInAutoReport2.IsEmpty())
                {
                    DisplayMessage("Printing...");
                    try
                    {
                        NavigationController.NavigateToWorkspace(Workspace.Reports);
                        ReportParms reportParms = ReportParms.Create(Singleton.Setting.KioskCheckInAutoReport2, "JurorID", SelectedPoolJuror.JurorId.ToString(), false);
                        reportParms.ChildParms = new List<ReportParms>();
                        reportParms.ChildParms.Add(ReportParms.Create(Singleton.Setting.KioskCheckInAutoReport2, "poolid", SelectedPoolJuror.PoolId.GetValueOrDefault().ToString(), false));
                        this.GetEvent<OpenReportWithParms>().Publish(reportParms);

                        if (isReportRunAlready == false)
                        {
                            DateTime waitUntil = DateTime.Now;
                            while (DateTime.Now < waitUntil.AddSeconds(Singleton.Setting.CheckinReportFirstRunDelay))
                            {
                                DoEvents();
                            }
                        }

                        NavigationController.NavigateToWorkspace(Workspace.CheckIn);
                        ReportsView.GetInstance().VM.PrintReport(true);
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }

                // The normal view returns straight to lookup through ClearJuror. The alt view
                // shows a closing panel, which returns to lookup after the delay.
                if (Singleton.Setting.ShowAltKioskView == false)
                {
                    ClearJuror();
                }
                else if (Singleton.Setting.ShowKioskInCompleteQuestionnaireScreen)
                {
                    // With ShowKioskInCompleteQuestionnaireScreen on, a pool with a questionnaire
                    // (QuestionnaireId above 0) and a juror with no responses yet gets the
                    // incomplete-questionnaire panel instead of the thank-you panel.
                    CheckInViewModel checkInViewModel = CheckInView.GetInstance().DataContext as CheckInViewModel;

                    //Determine if has any questions
                    if ((checkInViewModel.SelectedPool.QuestionnaireId.GetValueOrDefault() > 0) && (SelectedPoolJuror.QuestionnaireResponses == null || SelectedPoolJuror.QuestionnaireResponses.Count == 0))
                    {
                        ShowInCompleteQuestionaireMessage = true;
                    }
                    else
                    {
                        ShowThankyouMessage = true;
                    }
                }
                else
                {
                    ShowThankyouMessage = true;
                }
            }
            finally
            {
                // Always releases the re-entrancy guard, including after early returns and thrown
                // failures.
                _checkingIn = false;
            }
        }

        /// <summary>
        /// Adds a history entry credited to the active connection's user and this pool juror's Id.
        /// It then saves the juror and replaces it with the returned copy, so the pool juror holds
        /// what was saved.
        /// </summary>
        private void AddJurorHistory(PoolJuror poolj, string activity, string description)
        {
            poolj.Juror.AddHistory(
                    ConnectionSingleton.Instance.ActiveConnection.UserID,
                activity, description, poolj.Id, 0, 0);
            poolj.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(poolj.Juror);
        }

        /// <summary>
        /// Sets the busy text and flag, then pumps the dispatcher once so they are drawn before the
        /// blocking work that follows on the UI thread.
        /// </summary>
        private void DisplayMessage(string message)
        {
            ProcessingMessage = message;
            IsBusy = true;
            DoEvents();
        }

        public string ProcessingMessage
        {
            get { return _processingMessage; }
            set 
            {
                _processingMessage = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessingMessage"));
                }
            }
        }

        public ICommand CancelCheckInCommand
        {
            get
            {
                return new DelegateCommand(CancelCheckIn);
            }
        }

        /// <summary>
        /// Clears ContinueCheckin so the next CheckinJuror call shows the pay questions again, and
        /// moves focus back to the lookup field.
        /// </summary>
        private void CancelCheckIn()
        {
            ContinueCheckin = false;
            this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.Kiosk_LookupField, this));
        }

        /// <summary>
        /// Invokes an empty delegate at Background priority. Invoke returns only after the
        /// dispatcher has worked through queued items of higher priority, such as rendering and
        /// input.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                                  new System.Threading.ThreadStart(delegate { return; }));
        }

        public PoolJuror SelectedPoolJuror
        {
            get { return _selectedPoolJuror; }
            // Setting a juror also raises ShowJuror and JurorIDInfo. Null returns to the lookup
            // panel. A non-null juror copies its email and texting number into the editable
            // properties and leaves the lookup panel, except in the alt view for an online
            // check-in, where LookupJuror goes straight to CheckinJuror.
            set
            {
                _selectedPoolJuror = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolJuror"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowJuror"));
                    PropertyChanged(this, new PropertyChangedEventArgs("JurorIDInfo"));
                }
                if (_selectedPoolJuror == null)
                {
                    ShowLookup = true;
                }
                else
                {
                    Email = _selectedPoolJuror?.Juror.Email;
                    TextingNumber = _selectedPoolJuror?.Juror.TextingNumber;

                    if ((Singleton.Setting.ShowAltKioskView == false) || (_selectedPoolJuror.OnlineCheckedIn.GetValueOrDefault() == false))
                    {
                        ShowLookup = false;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the pool juror's Id under the label Barcode ID; it is empty when no juror is
        /// selected.
        /// </summary>
        public string JurorIDInfo
        {
            get
            {
                if (_selectedPoolJuror == null)
                {
                    return "";
                }
                return "Barcode ID: " + SelectedPoolJuror.Id.ToString();
            }
        }

        public bool ShowJuror
        {
            get
            {
                return (SelectedPoolJuror != null);
            }
        }

        /// <summary>
        /// The Show* properties form one set of mutually exclusive panels: setting one true sets
        /// the others false. Setting a panel false does not cascade, so the chain of setters stops
        /// after one level.
        /// </summary>
        public bool ShowLookup
        {
            get { return _showLookup; }
            set 
            {
                _showLookup = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowLookup"));
                }

                if (value == true)
                {
                    ShowJurorInfo = false;
                    ShowCounterMessage = false;
                    ShowCounterMessage2 = false;
                    ShowEmployeePaysQuestion = false;
                    ShowThankyouMessage = false;
                    ShowDonatePayQuestion = false;
                    ShowEmailPhoneQuestion = false;
                    ShowInCompleteQuestionaireMessage = false;
                }
            }
        }

        public bool ShowJurorInfo
        {
            get { return _showJurorInfo; }
            set 
            {
                _showJurorInfo = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowJurorInfo"));
                }
                if (value == true)
                {
                    ShowLookup = false;
                    ShowCounterMessage = false;
                    ShowCounterMessage2 = false;
                    ShowEmployeePaysQuestion = false;
                    ShowThankyouMessage = false;
                    ShowDonatePayQuestion = false;
                    ShowEmailPhoneQuestion = false;
                    ShowInCompleteQuestionaireMessage = false;
                }
            }
        }

        /// <summary>
        /// Besides hiding the other panels, the counter message schedules ShowLookupAfterDelay, so
        /// the kiosk returns to lookup five seconds later.
        /// </summary>
        public bool ShowCounterMessage
        {
            get { return _showCounterMessage; }
            set 
            {
                _showCounterMessage = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowCounterMessage"));
                }
                if (value == true)
                {
                    ShowLookup = false;
                    ShowJurorInfo = false;
                    ShowEmployeePaysQuestion = false;
                    ShowThankyouMessage = false;
                    ShowCounterMessage2 = false;
                    ShowDonatePayQuestion = false;
                    ShowEmailPhoneQuestion = false;
                    ShowInCompleteQuestionaireMessage = false;
                    ShowLookupAfterDelay();
                }
            }
        }

        /// <summary>
        /// Second counter message, shown by ShowNotMeMessage2; it also returns to lookup after the
        /// delay.
        /// </summary>
        public bool ShowCounterMessage2
        {
            get { return _showCounterMessage2; }
            set
            {
                _showCounterMessage2 = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowCounterMessage2"));
                }
                if (value == true)
                {
                    ShowLookup = false;
                    ShowJurorInfo = false;
                    ShowEmployeePaysQuestion = false;
                    ShowThankyouMessage = false;
                    ShowDonatePayQuestion = false;
                    ShowEmailPhoneQuestion = false;
                    ShowInCompleteQuestionaireMessage = false;
                    ShowLookupAfterDelay();
                }
            }
        }

        public bool ShowEmployeePaysQuestion
        {
            get { return _showEmployeePaysQuestion; }
            set 
            {
                _showEmployeePaysQuestion = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowEmployeePaysQuestion"));
                }
                if (value == true)
                {
                    ShowLookup = false;
                    ShowJurorInfo = false;
                    ShowCounterMessage = false;
                    ShowCounterMessage2 = false;
                    ShowThankyouMessage = false;
                    ShowDonatePayQuestion = false;
                    ShowEmailPhoneQuestion = false;
                    ShowInCompleteQuestionaireMessage = false;
                }
            }
        }

        public bool ShowDonatePayQuestion
        {
            get { return _showDonatePayQuestion; }
            set 
            {
                _showDonatePayQuestion = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowDonatePayQuestion"));
                }
                if (value == true)
                {
                    ShowLookup = false;
                    ShowJurorInfo = false;
                    ShowCounterMessage = false;
                    ShowCounterMessage2 = false;
                    ShowThankyouMessage = false;
                    ShowEmployeePaysQuestion = false;
                    ShowInCompleteQuestionaireMessage = false;
                }
            }
        }

        /// <summary>
        /// Showing this panel also moves focus to the email field.
        /// </summary>
        public bool ShowEmailPhoneQuestion
        {
            get { return _showEmailPhoneQuestion; }
            set
            {
                _showEmailPhoneQuestion = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowEmailPhoneQuestion"));
                }
                if (value == true)
                {
                    ShowLookup = false;
                    ShowJurorInfo = false;
                    ShowCounterMessage = false;
                    ShowCounterMessage2 = false;
                    ShowThankyouMessage = false;
                    ShowEmployeePaysQuestion = false;
                    ShowDonatePayQuestion = false;
                    ShowInCompleteQuestionaireMessage = false;
                    this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.Kiosk_EmailField, this));
                }
            }
        }

        /// <summary>
        /// Thank-you panel. After the delay it clears the juror and returns to lookup.
        /// </summary>
        public bool ShowThankyouMessage
        {
            get { return _showThankyouMessage; }
            set 
            {
                _showThankyouMessage = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowThankyouMessage"));
                }
                if (value == true)
                {
                    ShowLookup = false;
                    ShowJurorInfo = false;
                    ShowCounterMessage = false;
                    ShowCounterMessage2 = false;
                    ShowEmployeePaysQuestion = false;
                    ShowDonatePayQuestion = false;
                    ShowEmailPhoneQuestion = false;
                    ShowInCompleteQuestionaireMessage = false;
                    ShowLookupAfterDelay();
                }
            }
        }

        /// <summary>
        /// Shown after an alt-view check-in when the pool has a questionnaire the juror has not
        /// answered. Its text comes from the three verbiage settings below, and it returns to
        /// lookup after the delay.
        /// </summary>
        public bool ShowInCompleteQuestionaireMessage
        {
            get { return _showInCompleteQuestionaireMessage; }
            set
            {
                _showInCompleteQuestionaireMessage = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowInCompleteQuestionaireMessage"));
                }
                if (value == true)
                {
                    ShowLookup = false;
                    ShowJurorInfo = false;
                    ShowCounterMessage = false;
                    ShowCounterMessage2 = false;
                    ShowEmployeePaysQuestion = false;
                    ShowDonatePayQuestion = false;
                    ShowEmailPhoneQuestion = false;
                    ShowThankyouMessage = false;
                    ShowLookupAfterDelay();
                }
            }
        }


        /// <summary>
        /// Three lines of text for the incomplete-questionnaire panel, read straight from settings.
        /// </summary>
        public string KioskInCompleteQuestionnaireVerbiageLine1
        {
            get { return Singleton.Setting.KioskInCompleteQuestionnaireVerbiageLine1; }
        }

        public string KioskInCompleteQuestionnaireVerbiageLine2
        {
            get { return Singleton.Setting.KioskInCompleteQuestionnaireVerbiageLine2; }
        }

        public string KioskInCompleteQuestionnaireVerbiageLine3
        {
            get { return Singleton.Setting.KioskInCompleteQuestionnaireVerbiageLine3; }
        }

        public ICommand NavigatetoEmpOptionsCommand
        {
            get
            {
                return new DelegateCommand(NavigatetoEmpOptions);
            }
        }

        /// <summary>
        /// Routes the step after the juror-info panel. Excused jurors get the counter message, and
        /// online check-ins go straight to CheckinJuror. If the employer question is disabled, the
        /// donate question follows when enabled, otherwise the email/phone step. With the skip
        /// setting on and a previous check-in, both pay questions are skipped through
        /// CheckToAskEmailPhone(true); otherwise the employer question is shown.
        /// </summary>
        private void NavigatetoEmpOptions()
        {
            if (SelectedPoolJuror.Excused.GetValueOrDefault() == true)
            {
                ShowCounterMessage = true;
            }
            else if (SelectedPoolJuror.OnlineCheckedIn.GetValueOrDefault() == true)
            {
                CheckinJuror();
            }
            else if (ShowKioskEmployeerPays == false)
            {
                if (ShowKioskDonatePay == true)
                {
                    ShowDonatePayQuestion = true;
                }
                else
                {
                    CheckToAskEmailPhone();
                }
            }
            else
            {
                if (Singleton.Setting.SkipKioskPayQuestionsIfJurorAnsweredPreviously == true)
                {
                    if (JurorPreivouslyCheckedIn() == true)
                    {
                        CheckToAskEmailPhone(true);
                        return;
                    }
                }
                ShowEmployeePaysQuestion = true;
            }
        }

        /// <summary>
        /// Asks the venire service whether the juror is on a panel or recently checked in; only the
        /// skip-pay-questions setting uses it.
        /// </summary>
        private bool JurorPreivouslyCheckedIn()
        {
            bool wasPreviouslyCheckedIn = ServiceLocator.VenireService.JurorOnPanelOrRecentlyCheckedIn(SelectedPoolJuror);
            return wasPreviouslyCheckedIn;
        }

        /// <summary>
        /// Created lazily with a five-second interval, which is the pause before a message panel
        /// gives way to lookup.
        /// </summary>
        public System.Windows.Forms.Timer Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = 5000; //5 seconds allow user to admire what was shown

                    _timer.Tick += new EventHandler(TimerEvent);
                }
                return _timer;
            }
        }

        /// <summary>
        /// The timer is stopped first, so the action runs once per PerformDelayedAction call.
        /// </summary>
        void TimerEvent(object sender, EventArgs e)
        {
            Timer.Stop();
            _timerAction();
        }

        private void PerformDelayedAction(Action action)
        {
            _timerAction = action;
            Timer.Start();
        }

        /// <summary>
        /// Returns the kiosk to a blank lookup panel five seconds from now: clears the juror, shows
        /// lookup and focuses the lookup field.
        /// </summary>
        public void ShowLookupAfterDelay()
        {
            this.PerformDelayedAction(() => 
            {
                ClearJuror();
                ShowLookup = true;
                this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.Kiosk_LookupField, this));
            });
        }

        public bool AltEmpPays
        {
            get { return _altEmpPays; }
            set 
            {
                _altEmpPays = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AltEmpPays"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsAltEmpSelected"));
                }
            }
        }

        public bool AltEmpNotPays
        {
            get { return _altEmpNotPays; }
            set 
            {
                _altEmpNotPays = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AltEmpNotPays"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsAltEmpSelected"));
                }
            }
        }

        public bool AltEmpRetPays
        {
            get { return _altEmpRetPays; }
            set 
            {
                _altEmpRetPays = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AltEmpRetPays"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsAltEmpSelected"));
                }
            }
        }

        /// <summary>
        /// True once any of the three employer answers is set; each Alt* setter re-announces it.
        /// </summary>
        public bool IsAltEmpSelected
        {
            get
            {
                return AltEmpPays || AltEmpNotPays || AltEmpRetPays;
            }
        }

        public bool OptDoNotDonatePay
        {
            get { return _optDoNotDonatePay; }
            set
            {
                _optDoNotDonatePay = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("OptDoNotDonatePay"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsOptDonatePaySelected"));
                }
            }
        }

        public bool OptDonatePay
        {
            get { return _optDonatePay; }
            set
            {
                _optDonatePay = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("OptDonatePay"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsOptDonatePaySelected"));
                }
            }
        }

        /// <summary>
        /// True once either donate answer is set; both setters re-announce it.
        /// </summary>
        public bool IsOptDonatePaySelected
        {
            get
            {
                return OptDoNotDonatePay || OptDonatePay;
            }
        }

        public bool OptDoNotSignUpForNotifications
        {
            get { return _optDoNotSignUpForNotifications; }
            set
            {
                _optDoNotSignUpForNotifications = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("OptDoNotSignUpForNotifications"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsOptSignUpForNotificationsSelected"));
                }
            }
        }

        public bool OptSignUpForNotifications
        {
            get { return _optSignUpForNotifications; }
            set
            {
                _optSignUpForNotifications = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("OptSignUpForNotifications"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsOptSignUpForNotificationsSelected"));
                }
            }
        }

        /// <summary>
        /// True once either notification answer is set; both setters re-announce it.
        /// </summary>
        public bool IsOptSignUpForNotificationsSelected
        {
            get
            {
                return OptDoNotSignUpForNotifications || OptSignUpForNotifications;
            }
        }

        public string Email
        {
            get { return _email; }
            set 
            {
                _email = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Email"));
                }
            }
        }

        /// <summary>
        /// Changing the number re-announces the three derived text-number checks, whose getters
        /// re-read TextingNumber each time.
        /// </summary>
        public string TextingNumber
        {
            get { return _textingNumber; }
            set
            {
                _textingNumber = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("TextingNumber"));
                    PropertyChanged(this, new PropertyChangedEventArgs("GoodTextNumber"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ClearTextNumber"));
                    PropertyChanged(this, new PropertyChangedEventArgs("GoodOrClearTextNumber"));
                }
            }
        }

        /// <summary>
        /// Strips ( ) - _ # spaces and + and needs at least ten characters left. For example, (123)
        /// 456-7890 becomes 1234567890, ten characters, so it passes. A read that leaves fewer than
        /// ten also sets OptSignUpForNotifications to false.
        /// </summary>
        public bool GoodTextNumber
        {
            get
            {
                var tnum = TextingNumber.NullSafeTrim().Replace("(", "").Replace(")", "").Replace("-", "").Replace("_", "").Replace("#", "").Replace(" ", "").Replace("+", "");
                if (tnum.Length < 10)
                {
                    OptSignUpForNotifications = false;
                }
                return tnum.Length >= 10;
            }
        }

        /// <summary>
        /// True when nothing is left after the same stripping, for example for an empty entry or
        /// one holding only ( ) -.
        /// </summary>
        public bool ClearTextNumber
        {
            get
            {
                var tnum = TextingNumber.NullSafeTrim().Replace("(", "").Replace(")", "").Replace("-", "").Replace("_", "").Replace("#", "").Replace(" ", "").Replace("+", "");
                return tnum.Length == 0;
            }
        }

        /// <summary>
        /// Accepts either a full number or no number at all.
        /// </summary>
        public bool GoodOrClearTextNumber
        {
            get
            {
                return GoodTextNumber || ClearTextNumber;
            }
        }


        /// <summary>
        /// Font for the kiosk view, set once in the constructor from the KioskFont setting name.
        /// </summary>
        public FontFamily KioskFont
        {

            get
            {
                return _kioskFont;
            }
            set
            {
                _kioskFont = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("KioskFont"));
                }
            }
        }

        public string KioskDontatePayText
        {
            get { return Singleton.Setting.KioskDonatePayText; }
        }

        /// <summary>
        /// Logo size, read straight from settings.
        /// </summary>
        public double LogoHeight
        {
            get
            {
                return Singleton.Setting.KioskImageHeight;
            }
        }

        public double LogoWidth
        {
            get
            {
                return Singleton.Setting.KioskImageWidth;
            }
        }

        public Brush WindowBackColor
        {

            // Built from the KioskWindowBackColor setting string with BrushConverter and then
            // frozen. Later reads reuse the frozen cached brush, and only a null or unfrozen cache
            // is rebuilt.
            get
            {
                if (_windowBackColor == null || _windowBackColor.IsFrozen == false)
                {
                    BrushConverter bc = new BrushConverter();
                    _windowBackColor = (Brush)bc.ConvertFrom(Singleton.Setting.KioskWindowBackColor);
                    _windowBackColor.Freeze();
                }
                return _windowBackColor;
            }
        }

        public Brush PanelBackColor
        {

            // Same caching as WindowBackColor, taken from KioskPanelBackColor; PanelForeColor and
            // JurorForeColor below follow the same pattern.
            get
            {
                if (_panelBackColor == null || _panelBackColor.IsFrozen == false)
                {
                    BrushConverter bc = new BrushConverter();
                    _panelBackColor = (Brush)bc.ConvertFrom(Singleton.Setting.KioskPanelBackColor);
                    _panelBackColor.Freeze();
                }
                return _panelBackColor;
            }
        }

        public Brush PanelForeColor
        {

            get
            {
                if (_panelForeColor == null || _panelForeColor.IsFrozen == false)
                {
                    BrushConverter bc = new BrushConverter();
                    _panelForeColor =  (Brush)bc.ConvertFrom(Singleton.Setting.KioskPanelForeColor);
                    _panelForeColor.Freeze();
                }
                return _panelForeColor;
            }
        }

        public Brush JurorForeColor
        {

            get
            {
                if (_jurorForeColor == null || _jurorForeColor.IsFrozen == false)
                {
                    BrushConverter bc = new BrushConverter();
                    _jurorForeColor = (Brush)bc.ConvertFrom(Singleton.Setting.KioskJurorForeColor);
                    _jurorForeColor.Freeze();
                }
                return _jurorForeColor;
            }
        }

        public ICommand ClearJurorCommand
        {
            get
            {
                return new DelegateCommand(ClearJuror);
            }
        }

        /// <summary>
        /// Resets the screen to its blank state. It drops the juror, which shows the lookup panel,
        /// clears every answer, restores NumberofDays to its default and the donation account to
        /// the first in the list, then focuses the lookup field. Reading GLNumbers here builds the
        /// list if it is not built yet.
        /// </summary>
        private void ClearJuror()
        {
            SelectedPoolJuror = null;
            LookupID = "";
            ContinueCheckin = false;
            EmployeerPays = false;
            NumberofDays = Singleton.Setting.DefaultEmployerPaidDays;
            DonatePay = false;
            AltEmpNotPays = false;
            AltEmpPays = false;
            AltEmpRetPays = false;
            OptDonatePay = false;
            OptDoNotDonatePay = false;
            OptSignUpForNotifications = false;
            OptDoNotSignUpForNotifications = false;
            Email = "";
            TextingNumber = "";
            if (GLNumbers.Count > 0)
            {
                SelectedGLNumber = GLNumbers[0];
            }
            this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.Kiosk_LookupField, this));
        }

        public ICommand ShowNotMeMessageCommand
        {
            get
            {
                return new DelegateCommand(ShowNotMeMessage);
            }
        }

        /// <summary>
        /// Rejection path used by LookupJuror. It clears the juror; in the normal view it shows the
        /// CheckinNotMeMessage text in a message box, but only when the CheckinMessage setting is
        /// non-empty. It then shows the counter panel, which returns to lookup after the delay, and
        /// plays the warning sound.
        /// </summary>
        private void ShowNotMeMessage()
        {
            ClearJuror();
            if (Singleton.Setting.ShowAltKioskView == false)
            {
                if (!Singleton.Setting.CheckinMessage.IsEmpty())
                {
                    this._messageBoxService.Show(Singleton.Setting.CheckinNotMeMessage.Replace(@"\n", Environment.NewLine).Replace("|", Environment.NewLine), "Check-in is NOT Complete");
                }
            }
            this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.Kiosk_LookupField, this));
            ShowCounterMessage = true;
            PlayWarningSound();
        }

        /// <summary>
        /// Same as ShowNotMeMessage, but it uses the second counter panel and plays no sound.
        /// </summary>
        private void ShowNotMeMessage2()
        {
            ClearJuror();
            if (Singleton.Setting.ShowAltKioskView == false)
            {
                if (!Singleton.Setting.CheckinMessage.IsEmpty())
                {
                    this._messageBoxService.Show(Singleton.Setting.CheckinNotMeMessage.Replace(@"\n", Environment.NewLine).Replace("|", Environment.NewLine), "Check-in is NOT Complete");
                }
            }
            this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.Kiosk_LookupField, this));
            ShowCounterMessage2 = true;
        }

        /// <summary>
        /// Resolved once: warning.mp3 in the folder of the executing assembly, with a trailing
        /// backslash added if missing. A missing file leaves the path empty for good, and the sound
        /// is then skipped.
        /// </summary>
        private string WarningSoundFile
        {
            get
            {
                if (_fileInit == false)
                {
                    string folderName = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    if (!folderName.EndsWith(@"\"))
                    {
                        folderName += @"\";
                    }
                    var soundFile = folderName + @"warning.mp3";
                    if (System.IO.File.Exists(soundFile))
                    {
                        _soundFile = soundFile;
                    }
                    _fileInit = true;
                }
                return _soundFile;
            }
        }

        /// <summary>
        /// Closing before opening lets a new warning replace one that is still playing. Any error
        /// from the player is logged, not thrown.
        /// </summary>
        private void PlayWarningSound()
        {
            if (WarningSoundFile.IsEmpty())
            {
                return;
            }
            try
            {
                MediaPlayer.Close();
                MediaPlayer.Open(new Uri(_soundFile));
                MediaPlayer.Play();
            }
            catch (Exception e)
            {
                TraceLogging.LogInfo("Error Playing Sound:"+e.ToString());
            }
        }

        /// <summary>
        /// Built once from the entries in Singleton.GLNumbers marked DonateAccount, sorted by
        /// Description. The first entry becomes the selection if none is set.
        /// </summary>
        public ObservableCollection<GLNumber> GLNumbers
        {
            get
            {
                if (_glNumbers == null)
                {
                    _glNumbers = new ObservableCollection<GLNumber>(Singleton.GLNumbers.Where(t => t.DonateAccount == true).OrderBy(t => t.Description));
                    if ((_selectedGLNumber == null) && (_glNumbers.Count > 0))
                    {
                        SelectedGLNumber = GLNumbers[0];
                    }
                }
                return _glNumbers;
            }
        }

        public bool EmployeerPays
        {
            get { return _employeerPays; }
            set
            {
                _employeerPays = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("EmployeerPays"));
                }
            }
        }

        public bool DonatePay
        {
            get { return _donatePay; }
            set
            {
                _donatePay = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DonatePay"));
                }
            }
        }

        /// <summary>
        /// Employer-paid day count, written to EmployeerPaidDays when the employer list question is
        /// enabled.
        /// </summary>
        public int NumberofDays
        {
            get { return _numberofDays; }
            set
            {
                _numberofDays = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("NumberofDays"));
                }
            }

        }

        public GLNumber SelectedGLNumber
        {
            get { return _selectedGLNumber; }
            set
            {
                _selectedGLNumber = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedGLNumber"));
                }
            }
        }

        public bool ShowKioskEmployeerPays
        {
            get
            {
                return Singleton.Setting.ShowKioskEmployeerPays;
            }
        }

        public bool ShowKioskEmployeerPaysList
        {
            get
            {
                return Singleton.Setting.ShowKioskEmployeerPaysList;
            }
        }

        /// <summary>
        /// Forced to false outside the alt view, whatever the setting says.
        /// </summary>
        public bool ShowKioskOptionEmailPhone
        {
            get
            {
                if (Singleton.Setting.ShowAltKioskView == false)
                {
                    return false;
                }
                return Singleton.Setting.ShowKioskOptionEmailPhone;
            }
        }

        public bool DoNotShowKioskDonatePay
        {
            get
            {
                return !Singleton.Setting.ShowKioskDonatePay;
            }
        }

        /// <summary>
        /// Button caption for the employer question: CONTINUE when the donate or email/phone
        /// question follows, otherwise CHECK IN.
        /// </summary>
        public string EmpPayContinueText
        {
            get
            {
                if ((ShowKioskDonatePay == true) || (ShowKioskOptionEmailPhone == true))
                {
                    return "CONTINUE";
                }
                return "CHECK IN";
            }
        }

        /// <summary>
        /// Same rule for the donate question, after which only the email/phone question can follow.
        /// </summary>
        public string DonatePayContinueText
        {
            get
            {
                if (ShowKioskOptionEmailPhone == true)
                {
                    return "CONTINUE";
                }
                return "CHECK IN";
            }
        }

        public bool ShowKioskDonatePayList
        {
            get
            {
                return Singleton.Setting.ShowKioskDonatePayList;
            }
        }

        public bool ContinueCheckin
        {
            get { return _continueCheckin; }
            set
            {
                _continueCheckin = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ContinueCheckin"));
                    PropertyChanged(this, new PropertyChangedEventArgs("NotContinueCheckin"));
                }
            }
        }

        /// <summary>
        /// Inverse of ContinueCheckin, re-announced by its setter.
        /// </summary>
        public bool NotContinueCheckin
        {
            get { return !ContinueCheckin; }
        }

        /// <summary>
        /// Clerk name from settings, trimmed and upper-cased.
        /// </summary>
        public string ClerkName
        {
            get
            {
                return Singleton.Setting.CountyClerk.NullSafeTrim().ToUpper();
            }
        }

        /// <summary>
        /// Appends COUNTY unless the name already contains county or HideCountyLabel is set. For
        /// example, lake becomes LAKE COUNTY, and lake county stays LAKE COUNTY.
        /// </summary>
        public string CountyName
        {
            get
            {
                if (Singleton.Setting.CountyName.NullSafeTrimToLower().Contains("county") || Singleton.Setting.HideCountyLabel)
                {
                    return Singleton.Setting.CountyName.NullSafeTrim().ToUpper();
                }
                return Singleton.Setting.CountyName.NullSafeTrim().ToUpper() + " COUNTY";
            }
        }

        public string CountyTitle
        {
            get
            {
                return Singleton.Setting.CountyTitle.NullSafeTrim().ToUpper();
            }
        }

        /// <summary>
        /// Goes through the CountyLogoImage setter so the stream of the previous logo is disposed.
        /// </summary>
        private void SetCountyLogo(byte[] file)
        {
            CountyLogoImage = GetImage(file);
        }

        /// <summary>
        /// Returns an empty BitmapImage when the bytes are null or shorter than two. Otherwise it
        /// decodes from a MemoryStream, keeps that stream as StreamSource and freezes the image so
        /// it can be used across threads.
        /// </summary>
        private BitmapImage GetImage(byte[] file)
        {
            BitmapImage logoImg = new BitmapImage();
            if ((file != null) && (file.Length > 1))
            {
                System.IO.MemoryStream logoStream = new System.IO.MemoryStream(file);
                logoImg.BeginInit();
                logoImg.StreamSource = logoStream;
                logoImg.EndInit();
                logoImg.Freeze();
            }
            return logoImg;
        }

        public BitmapImage CountyLogoImage
        {
            get { return _countyLogoImage; }
            // The previous image's stream is disposed before the new image is stored, so swapping
            // logos does not leave the old stream open.
            set
            {
                if (_countyLogoImage != null && _countyLogoImage.StreamSource != null)
                {
                    _countyLogoImage.StreamSource.Dispose();
                }
                _countyLogoImage = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("CountyLogoImage"));
                }
            }
        }
    }
}
