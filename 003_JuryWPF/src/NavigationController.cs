/*
 * Acts as a static switchboard for the WPF client: it puts one workspace control at a time into
 * the main window's content holder and opens the application's modal dialogs. NavigateToWorkspace
 * is the entry point for workspaces. It unlocks a juror being left, checks the right for the
 * target workspace (offering an override dialog when the right is missing), and gets either a
 * cached control from a Get* method or a new one. It then swaps that control into the window and
 * records the last two destinations for GoBack. Most dialogs follow one pattern: Show* builds the
 * window, hands a parameter object to its view model, blocks in ShowDialog and returns that
 * parameter object, while the matching Close* closes the window kept in a static field and clears
 * the field. Clear drops the cached workspace controls after unsubscribing their events, and all
 * of this state is static, so every caller shares it.
 */
using Microsoft.Practices.Prism.Events;

using Microsoft.Practices.Unity;

using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.ClientServices.MessageboxService;
using Jury.WPF.ClientServices.ServiceLocator;
using Jury.WPF.Events;
using Jury.WPF.Properties;
using Jury.WPF.Utility;
using Jury.WPF.ViewModels;
using Jury.WPF.ViewModels.Admin;
using Jury.WPF.Views;
using Jury.WPF.Views.Admin;
using Jury.Domain.Entities;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Jury.WPF
{
    /// <summary>
    /// Nothing here is constructed, so the fields live as long as the application. The cached
    /// workspace controls are reset by Clear, and each dialog field is reset by its own Close
    /// method.
    /// </summary>
    public static class NavigationController
    {
        private static List<RightConstants> _sessionRights = new List<RightConstants>();
        /// <summary>
        /// Pairs a workspace name (Workspace.ToString()) with the control shown for it.
        /// NavigateToWorkspace creates the list on first use, removes the earlier entry before
        /// reloading a workspace that is rebuilt each visit, and appends every control it displays.
        /// </summary>
        private static List<KeyValuePair<string, UserControl>> _controls;
        /// <summary>
        /// Cached workspace controls, filled lazily by the Get* methods. A null field means the
        /// next Get* call builds a new instance, and Clear sets all nine of these fields back to
        /// null.
        /// </summary>
        private static UserControl _reports = null;
        private static UserControl _panel = null;
        private static UserControl _schedule = null;
        private static UserControl _checkin = null;
        private static UserControl _import = null;
        private static UserControl _payments = null;
        private static UserControl _excusals;
        private static UserControl _jurors;
        private static UserControl _attendance;

        /// <summary>
        /// Builds the reports control on the first call and reuses it afterwards, unless the
        /// SkipReportScreenCache setting is on. In that case every call unsubscribes the existing
        /// control and builds a fresh ReportsView, so each visit to Reports starts from a new
        /// instance.
        /// </summary>
        public static UserControl GetReports()
        {
            if (Settings.Default.SkipReportScreenCache)
            {
                if (_reports != null)
                {
                    // RemoveEvents is called on the old control before its reference is dropped; a
                    // control that doesn't implement IUnSubscribe is simply discarded.
                    if (_reports is IUnSubscribe)
                    {
                        ((IUnSubscribe)_reports).RemoveEvents();
                    }
                }
                _reports = null;
            }

            if (_reports == null)
            {
                _reports = new ReportsView();
            }
            return _reports;
        }

        /// <summary>
        /// Reads true once GetReports has built a control and Clear has not run since. With
        /// SkipReportScreenCache on it still reads true after any call, because GetReports replaces
        /// the control instead of leaving the field null.
        /// </summary>
        public static bool ReportsLoaded
        {
            get
            {
                return _reports != null;
            }
        }

        /// <summary>
        /// Builds the PanelView once and returns that same instance until Clear resets the field,
        /// so every return to the Panels workspace shows the same control object.
        /// </summary>
        public static UserControl GetPanel()
        {
            if (_panel == null)
            {
                _panel = new PanelView();
            }

            return _panel;
        }

        /// <summary>
        /// Returns a VenireView, which NavigateToWorkspace shows for the Pools workspace; it is
        /// cached like the others until Clear runs.
        /// </summary>
        public static UserControl GetSchedule()
        {
            if (_schedule == null)
            {
                _schedule = new VenireView();
            }

            return _schedule;
        }

        /// <summary>
        /// Cached check-in control, built on first request. NavigateToWorkspace reaches this only
        /// when the two-step setting doesn't turn check-in off.
        /// </summary>
        public static UserControl GetCheckIn()
        {
            if (_checkin == null)
            {
                _checkin = new CheckInView();
            }

            return _checkin;
        }

        /// <summary>
        /// Cached import control, built on first request and kept until Clear.
        /// </summary>
        public static UserControl GetImport()
        {
            if (_import == null)
            {
                _import = new ImportView();
            }

            return _import;
        }
        /// <summary>
        /// Cached attendance control, built on first request and kept until Clear.
        /// </summary>
        public static UserControl GetAttendance()
        {
            if (_attendance == null)
            {
                _attendance = new AttendanceView();
            }

            return _attendance;
        }

        /// <summary>
        /// Returns the payment usercontrol, caching what is returned
        /// </summary>
        public static UserControl GetPayment()
        {
            // The first call only builds the view. On each later call the cached view is returned,
            // and StartListening is called on the view model found in the DataContext of
            // CashPaymentControl.GetInstance(). That DataContext must be a CashPaymentViewModel,
            // or the cast throws.
            if (_payments == null)
            {
                _payments = new PaymentsView();
            }
            else
            {
                ((CashPaymentViewModel)CashPaymentControl.GetInstance().DataContext).StartListening();
            }

            return _payments;
        }

        /// <summary>
        /// Cached excusal control, built on first request and kept until Clear.
        /// </summary>
        public static UserControl GetExcusal()
        {
            if (_excusals == null)
            {
                _excusals = new ExcusalView();
            }
            return _excusals;
        }
        /// <summary>
        /// The cached jurors control is also read by UnlockJuror and by the Admin_Jurors branch of
        /// NavigateToWorkspace. Both expect its data context to be a JurorsViewModel.
        /// </summary>
        public static UserControl GetJurors()
        {
            if (_jurors == null)
            {
                _jurors = new JurorsView();
            }
            return _jurors;
        }

        /// <summary>
        /// Resets every cached workspace control. Each control that implements IUnSubscribe gets
        /// RemoveEvents first, then its field becomes null so the next Get* call builds a fresh
        /// instance. It does not touch _controls, the workspace history, the open dialogs or the
        /// main window's content, so the control on screen stays there until the next navigation
        /// replaces it.
        /// </summary>
        public static void Clear()
        {
            // The same two steps repeat for every field: unsubscribe only when the control exists
            // and implements IUnSubscribe, then set the field to null in every case.
            if (_schedule != null)
            {
                if (_schedule is IUnSubscribe)
                {
                    ((IUnSubscribe)_schedule).RemoveEvents();
                }
            }
            _schedule = null;

            if (_checkin != null)
            {
                if (_checkin is IUnSubscribe)
                {
                    ((IUnSubscribe)_checkin).RemoveEvents();
                }
            }
            _checkin = null;

            if (_panel != null)
            {
                if (_panel is IUnSubscribe)
                {
                    ((IUnSubscribe)_panel).RemoveEvents();
                }
            }
            _panel = null;

            if (_import != null)
            {
                if (_import is IUnSubscribe)
                {
                    ((IUnSubscribe)_import).RemoveEvents();
                }
            }
            _import = null;

            if (_payments != null)
            {
                if (_payments is IUnSubscribe)
                {
                    ((IUnSubscribe)_payments).RemoveEvents();
                }
            }
            _payments = null;

            if (_excusals != null)
            {
                if (_excusals is IUnSubscribe)
                {
                    ((IUnSubscribe)_excusals).RemoveEvents();
                }
            }
            _excusals = null;

            if (_jurors != null)
            {
                if (_jurors is IUnSubscribe)
                {
                    ((IUnSubscribe)_jurors).RemoveEvents();
                }
            }
            _jurors = null;
            if (_reports != null)
            {
                if (_reports is IUnSubscribe)
                {
                    ((IUnSubscribe)_reports).RemoveEvents();
                }
            }
            _reports = null;
            
            if (_attendance != null)
            {
                if (_attendance is IUnSubscribe)
                {
                    ((IUnSubscribe)_attendance).RemoveEvents();
                }
            }
            _attendance = null;

        }

        /// <summary>
        /// Returns true at once when the permission service grants the right. Otherwise it opens
        /// the modal override dialog with the right's enum name and rightDescription as the prompt,
        /// and after the dialog closes returns its OverrideSucceeded value. Example:
        /// HasPermision(RightConstants.Judges, "Admin Judges") for a user without Judges shows a
        /// dialog prompting "Admin Judges" and returns false unless the override succeeded.
        /// </summary>
        public static bool HasPermision(RightConstants right, string rightDescription)
        {
            if (!ServiceLocator.PermissionService.DoesHavePermission(right))
            {
                // ask for an override if user doesn't have permission
                OverrideParams parms = new OverrideParams();
                // The right is passed by its enum name, so renaming a RightConstants member
                // changes the text the override dialog receives.
                parms.Permissions = right.ToString();
                parms.Prompt = rightDescription;
                NavigationController.ShowOverrideWindow(parms);

                if (!parms.OverrideSucceeded)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Navigation history two entries deep. NavigateToWorkspace shifts it only after the
        /// target's checks have passed, just before the window content changes; GoBack uses the
        /// older entry.
        /// </summary>
        public static Workspace LastWorkspaceNavigatedTo { get; set; }
        public static Workspace NextToLastWorkspaceNavigatedTo { get; set; }

        /// <summary>
        /// NavigateToWorkspace calls this before LastWorkspaceNavigatedTo changes, so it looks at
        /// the workspace being left. Only when that is Admin_Jurors and the cached jurors control
        /// has a data context does it ask the JurorsViewModel to unlock; a false result there makes
        /// navigation stop. Every other case returns true. leavingScreen is passed through
        /// unchanged and defaults to true.
        /// </summary>
        public static bool UnlockJuror(bool leavingScreen = true)
        {
            if (LastWorkspaceNavigatedTo == Workspace.Admin_Jurors && _jurors != null && _jurors.DataContext != null)
            {
                // The `as` cast yields null for a data context that isn't a JurorsViewModel, so
                // this call needs that type here.
                return (_jurors.DataContext as JurorsViewModel).UnLockJuror(leavingScreen);
            }
            else
            {
                return true;
            }
        }
        
        /// <summary>
        /// Navigates to the workspace before the current one. A successful navigation shifts the
        /// history, so repeated calls alternate: after Home then Pools, GoBack opens Home and
        /// leaves NextToLast as Pools, so a second GoBack returns to Pools.
        /// </summary>
        public static void GoBack()
        {
            NavigationController.NavigateToWorkspace(NextToLastWorkspaceNavigatedTo);
        }

        /// <summary>
        /// Blocks re-entry: a call made while NavigateToWorkspace is still running returns without
        /// doing anything. That can happen while an override dialog's ShowDialog runs its nested
        /// message loop. The finally block clears the flag on every exit path.
        /// </summary>
        private static bool _navigating = false;

        /// <summary>
        /// The steps run in a fixed order: log, refuse re-entry, unlock a juror being left, drop
        /// the old list entry for workspaces rebuilt each visit, then check rights and obtain the
        /// control. After that it updates the history, swaps the window content, hides the menu,
        /// records the control and publishes a focus request. Any return before the history update
        /// leaves the current screen and the history as they were.
        /// </summary>
        public static void NavigateToWorkspace(Workspace workspace)
        {
            // This is logged before the re-entry check, so blocked re-entrant calls still appear
            // in the trace.
            TraceLogging.LogInfo("NavigateToWorkspace: " + workspace.ToString());
            // exit if we're in the middle of navigating
            if (_navigating)
            {
                return;
            }

            // flag we're navigating
            _navigating = true;

            // The try/finally makes every return inside, including each permission refusal, clear
            // _navigating again.
            try
            {
                // because the way we've implemented navigation, we have to unlock
                // a juror if we are leaving the Juror Workspace
                if (!UnlockJuror())
                {
                    // A false from UnlockJuror keeps the user on the juror screen; nothing else
                    // has changed at this point.
                    return;
                }

                // _controls is created on the first navigation that gets past the unlock step, not
                // in its declaration.
                if (_controls == null)
                {
                    _controls = new List<KeyValuePair<string, UserControl>>();
                }


                #region remove workspace if it already exists

                // these tabs do not need to be removed since they are created once and everything else is
                // handled in the session that is passed in
                switch (workspace)
                {
                    // The default branch is written first but still runs only for values matching
                    // no case label. It finds the earlier entry with the same name and removes it,
                    // after RemoveEvents when the control supports it. List.Find returns a default
                    // pair with a null Value when nothing matches, so on a first visit the removal
                    // is skipped.
                    default:
                        {
                            var item = _controls.Find(x => x.Key == workspace.ToString());
                            // unsubscribe from events if the object is setup to handle it
                            if (item.Value != null)
                            {
                                if (item.Value is IUnSubscribe)
                                {
                                    ((IUnSubscribe)item.Value).RemoveEvents();
                                }
                                // remove it from the list
                                _controls.Remove(item);
                            }
                            break;
                        }
                    // These workspaces skip the removal and their older list entries stay in
                    // _controls. All but Home are served from the cached Get* controls.
                    case Workspace.Excusals:
                    case Workspace.Import:
                    case Workspace.Home:
                    case Workspace.Pools:
                    case Workspace.CheckIn:
                    case Workspace.Panels:
                    case Workspace.Reports:
                    case Workspace.Payments:
                    case Workspace.Admin_Jurors:
                    case Workspace.Attendance:
                        break;
                }
                #endregion

                // now load the new workspace
                UserControl control = null;
                // height ends up in HomeMenuSize on the main view model. Every case below sets it
                // to 0, so the starting 40 remains only when no case matches the workspace.
                int height = 40;
                switch (workspace)
                {
                    // Uses the same inline override flow as HasPermision, with the prompt
                    // "Administration Workspace". A new AdministrationView is built on every
                    // visit.
                    case Workspace.Admin:
                        {
                            if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.AdminPermission))
                            {
                                // ask for an override if user doesn't have permission
                                OverrideParams parms = new OverrideParams();
                                parms.Permissions = RightConstants.AdminPermission.ToString();
                                parms.Prompt = "Administration Workspace";
                                NavigationController.ShowOverrideWindow(parms);

                                if (!parms.OverrideSucceeded)
                                {
                                    return;
                                }
                            }
                            control = new AdministrationView();
                            height = 0;
                            break;
                        }
                    // Each admin sub-screen checks its own right through HasPermision and returns
                    // on refusal. It builds a new view on every visit, so each visit gets a new
                    // control instance.
                    case Workspace.Admin_Reports:
                        if (!NavigationController.HasPermision(RightConstants.Admin_Reports, "Admin Reports"))
                        {
                            return;
                        }
                        control = new ManageReportsView();
                        height = 0;
                        break;
                    case Workspace.Admin_SequenceNumbers:
                        if (!NavigationController.HasPermision(RightConstants.Admin_SequenceNumbers, "Admin Sequence Numbers"))
                        {
                            return;
                        }
                        control = new SequenceNumbersView();
                        height = 0;
                        break;
                    case Workspace.Admin_ZipCode:
                        if (!NavigationController.HasPermision(RightConstants.Admin_ZipCode, "Admin ZipCode"))
                        {
                            return;
                        }
                        control = new ZipCodeView();
                        height = 0;
                        break;
                    case Workspace.Admin_Jurisdiction:
                        if (!NavigationController.HasPermision(RightConstants.Admin_Jurisdiction, "Admin Jurisdiction"))
                        {
                            return;
                        }
                        control = new JurisdictionsView();
                        height = 0;
                        break;
                    case Workspace.Admin_LookupList:
                        if (!NavigationController.HasPermision(RightConstants.Admin_LookupLists, "Admin Lookup Lists"))
                        {
                            return;
                        }
                        control = new LookupListView();
                        height = 0;
                        break;
                    case Workspace.Admin_LoadTests:
                        if (!NavigationController.HasPermision(RightConstants.Admin_LoadTests, "Admin Load Tests"))
                        {
                            return;
                        }
                        control = new LoadTestView();
                        height = 0;
                        break;
                    // Admin_Users is checked against RightConstants.User and Admin_Rights against
                    // Rights. The right names don't all follow the Admin_ pattern, so check each
                    // pairing here before renaming either side.
                    case Workspace.Admin_Users:
                        if (!NavigationController.HasPermision(RightConstants.User, "Admin Users"))
                        {
                            return;
                        }
                        control = new UsersView();
                        height = 0;
                        break;
                    case Workspace.Admin_Rights:
                        if (!NavigationController.HasPermision(RightConstants.Rights, "Admin Rights"))
                        {
                            return;
                        }
                        control = new RightsView();
                        height = 0;
                        break;
                    case Workspace.Admin_Roles:
                        if (!NavigationController.HasPermision(RightConstants.Roles, "Admin Roles"))
                        {
                            return;
                        }
                        control = new RolesView();
                        height = 0;
                        break;
                    // Admin_Fees is checked against FeeMaintenance, Admin_GLNumbers against
                    // GLNumber and Admin_Judges against Judges; the workspace and right names
                    // differ here too.
                    case Workspace.Admin_Fees:
                        if (!NavigationController.HasPermision(RightConstants.FeeMaintenance, "Admin Fees"))
                        {
                            return;
                        }
                        control = new FeesView();
                        height = 0;
                        break;
                    case Workspace.Admin_GLNumbers:
                        if (!NavigationController.HasPermision(RightConstants.GLNumber, "Admin GL Numbers"))
                        {
                            return;
                        }
                        control = new GLNumbersView();
                        height = 0;
                        break;
                    case Workspace.Admin_Settings:
                        if (!NavigationController.HasPermision(RightConstants.Admin_Settings, "Admin Settings"))
                        {
                            return;
                        }
                        control = new SettingsView();
                        height = 0;
                        break;
                    case Workspace.Admin_Judges:
                        if (!NavigationController.HasPermision(RightConstants.Judges, "Admin Judges"))
                        {
                            return;
                        }
                        control = new JudgesView();
                        height = 0;
                        break;
                    case Workspace.Admin_Questionnaires:
                        if (!NavigationController.HasPermision(RightConstants.QuestionnaireMaintenance, "Admin Questionnaires"))
                        {
                            return;
                        }
                        control = new QuestionnaireView();
                        height = 0;
                        break;
                    case Workspace.Admin_CourtRooms:
                        if (!NavigationController.HasPermision(RightConstants.CourtRoomMaintenance, "Admin Court Rooms"))
                        {
                            return;
                        }
                        control = new CourtRoomsView();
                        height = 0;
                        break;
                    case Workspace.Admin_DocumentTypes:
                        if (!NavigationController.HasPermision(RightConstants.Admin_DocumentTypesMaintenance, "Admin Document Types"))
                        {
                            return;
                        }
                        control = new DocumentTypesView();
                        height = 0;
                        break;
                    case Workspace.Admin_PoolType:
                        if (!NavigationController.HasPermision(RightConstants.Admin_PoolTypesMaintenance, "Admin Pool Types"))
                        {
                            return;
                        }
                        control = new PoolTypesView();
                        height = 0;
                        break;
                    case Workspace.Admin_JurorStatuses:
                        if (!NavigationController.HasPermision(RightConstants.JurorStatusMaintenance, "Admin Juror Statuses"))
                        {
                            return;
                        }
                        control = new JurorStatusesView();
                        height = 0;
                        break;
                    case Workspace.Admin_PanelType:
                        if (!NavigationController.HasPermision(RightConstants.Admin_PanelTypesMaintenance, "Admin Panel Types"))
                        {
                            return;
                        }
                        control = new PanelTypesView();
                        height = 0;
                        break;
                    case Workspace.Admin_PanelStatuses:
                        if (!NavigationController.HasPermision(RightConstants.PanelStatusMaintenance, "Admin Panel Statuses"))
                        {
                            return;
                        }
                        control = new PanelStatusesView();
                        height = 0;
                        break;
                    case Workspace.Admin_PoolJurorStatuses:
                        if (!NavigationController.HasPermision(RightConstants.VenireStatusMaintenance, "Admin Pool Juror Statuses"))
                        {
                            return;
                        }
                        control = new PoolJurorStatusesView();
                        height = 0;
                        break;
                    case Workspace.Admin_PanelJurorStatuses:
                        if (!NavigationController.HasPermision(RightConstants.PanelJurorStatusMaintenance, "Admin Panel Juror Statuses"))
                        {
                            return;
                        }
                        control = new PanelJurorStatusesView();
                        height = 0;
                        break;
                    // Unlike the other admin screens, this one is cached through GetJurors, which
                    // is what lets UnlockJuror reach it later. Its view model runs
                    // CheckForNewlyAddedDocs on every visit, including revisits to the cached
                    // instance.
                    case Workspace.Admin_Jurors:
                        if (!NavigationController.HasPermision(RightConstants.JurorMaintenance, "Admin Jurors"))
                        {
                            return;
                        }
                        control = GetJurors();
                        height = 0;
                        ((JurorsViewModel)control.DataContext).CheckForNewlyAddedDocs();
                        break;
                    // The main workspaces repeat the inline override pattern, each with its own
                    // right and prompt, and then take their cached control from the matching Get*
                    // method.
                    case Workspace.Panels:
                        // see if they have permission
                        if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.PanelPermission))
                        {
                            // ask for an override if user doesn't have permission
                            OverrideParams parms = new OverrideParams();
                            parms.Permissions = RightConstants.PanelPermission.ToString();
                            parms.Prompt = "Panels Workspace";
                            NavigationController.ShowOverrideWindow(parms);

                            if (!parms.OverrideSucceeded)
                            {
                                return;
                            }
                        }
                        control = GetPanel();
                        height = 0;
                        break;
                    // The Pools workspace checks VenirePermission, prompts "Venires Workspace" and
                    // shows the VenireView returned by GetSchedule.
                    case Workspace.Pools:
                        // see if they have permission
                        if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.VenirePermission))
                        {
                            // ask for an override if user doesn't have permission
                            OverrideParams parms = new OverrideParams();
                            parms.Permissions = RightConstants.VenirePermission.ToString();
                            parms.Prompt = "Venires Workspace";
                            NavigationController.ShowOverrideWindow(parms);

                            if (!parms.OverrideSucceeded)
                            {
                                return;
                            }
                        }
                        control = GetSchedule();
                        height = 0;
                        break;
                    case Workspace.CheckIn:
                        // When AllowNonCheckedInJurorsOnPanel is on, check-in is refused with a
                        // message before any permission check, so no override dialog appears and
                        // the current screen stays.
                        if (Singleton.Setting.AllowNonCheckedInJurorsOnPanel)
                        {
                            SimpleServiceLocator.Instance.Get<IMessageBoxService>().Show("Checkin Screen is not used when JuryMark is setup\nfor two-step Juror Summoning.", "Checkin Screen Not Used");
                            return;
                        }

                        // see if they have permission
                        if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.CheckInPermission))
                        {
                            // ask for an override if user doesn't have permission
                            OverrideParams parms = new OverrideParams();
                            parms.Permissions = RightConstants.CheckInPermission.ToString();
                            parms.Prompt = "Check-in Workspace";
                            NavigationController.ShowOverrideWindow(parms);

                            if (!parms.OverrideSucceeded)
                            {
                                return;
                            }
                        }
                        control = GetCheckIn();
                        height = 0;
                        break;
                    // The Import workspace checks ImportPermission and shows the cached control
                    // from GetImport.
                    case Workspace.Import:
                        // see if they have permission
                        if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.ImportPermission))
                        {
                            // ask for an override if user doesn't have permission
                            OverrideParams parms = new OverrideParams();
                            parms.Permissions = RightConstants.ImportPermission.ToString();
                            parms.Prompt = "Import Workspace";
                            NavigationController.ShowOverrideWindow(parms);

                            if (!parms.OverrideSucceeded)
                            {
                                return;
                            }
                        }
                        control = GetImport();
                        height = 0;
                        break;
                    // The Attendance workspace checks RightConstants.Attendance and shows the
                    // cached control from GetAttendance.
                    case Workspace.Attendance:
                        // see if they have permission
                        if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.Attendance))
                        {
                            // ask for an override if user doesn't have permission
                            OverrideParams parms = new OverrideParams();
                            parms.Permissions = RightConstants.Attendance.ToString();
                            parms.Prompt = "Attendance Workspace";
                            NavigationController.ShowOverrideWindow(parms);

                            if (!parms.OverrideSucceeded)
                            {
                                return;
                            }
                        }
                        control = GetAttendance();
                        height = 0;
                        break;
                    // Payments checks PaymentPermission. When the view is reused, GetPayment here
                    // also restarts listening on the cash payment view model.
                    case Workspace.Payments:
                        // see if they have permission
                        if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.PaymentPermission))
                        {
                            // ask for an override if user doesn't have permission
                            OverrideParams parms = new OverrideParams();
                            parms.Permissions = RightConstants.PaymentPermission.ToString();
                            parms.Prompt = "Payments Workspace";
                            NavigationController.ShowOverrideWindow(parms);

                            if (!parms.OverrideSucceeded)
                            {
                                return;
                            }
                        }
                        control = GetPayment();
                        height = 0;
                        break;
                    // Excusals checks ExcusalPermission and shows the cached control from
                    // GetExcusal.
                    case Workspace.Excusals:
                        // see if they have permission
                        if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.ExcusalPermission))
                        {
                            // ask for an override if user doesn't have permission
                            OverrideParams parms = new OverrideParams();
                            parms.Permissions = RightConstants.ExcusalPermission.ToString();
                            parms.Prompt = "Excusals Workspace";
                            NavigationController.ShowOverrideWindow(parms);

                            if (!parms.OverrideSucceeded)
                            {
                                return;
                            }
                        }
                        control = GetExcusal();
                        height = 0;
                        break;
                    // Home needs no right and gets a new HomeView on every visit.
                    case Workspace.Home:
                        control = new HomeView();
                        height = 0;
                        break;
                    case Workspace.Preferences:
                        // When Singleton.AllowPreferencesView is true, the permission check is
                        // skipped entirely; otherwise the usual override flow applies.
                        if (!Singleton.AllowPreferencesView)
                        {
                            // debug user to bypass the preferences permission.
                            if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.PreferencesPermission))
                            {
                                // ask for an override if user doesn't have permission
                                OverrideParams parms = new OverrideParams();
                                parms.Permissions = RightConstants.PreferencesPermission.ToString();
                                parms.Prompt = "Preferences Workspace";
                                NavigationController.ShowOverrideWindow(parms);

                                if (!parms.OverrideSucceeded)
                                {
                                    return;
                                }
                            }
                        }
                        control = new PreferencesView();
                        height = 0;
                        break;
                    // Reports checks ReportPermission. GetReports may rebuild its control here
                    // when SkipReportScreenCache is set.
                    case Workspace.Reports:
                        // see if they have permission
                        if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.ReportPermission))
                        {
                            // ask for an override if user doesn't have permission
                            OverrideParams parms = new OverrideParams();
                            parms.Permissions = RightConstants.ReportPermission.ToString();
                            parms.Prompt = "Reports Workspace";
                            NavigationController.ShowOverrideWindow(parms);

                            if (!parms.OverrideSucceeded)
                            {
                                return;
                            }
                        }
                        control = GetReports();
                        height = 0;
                        break;
                }

                // The history shifts only once every check above has passed, which is what lets
                // GoBack alternate between two workspaces. Next the content holder is emptied
                // before the control is added, so only one workspace shows; the menu takes the
                // control's background, and HomeMenuSize takes height.
                NextToLastWorkspaceNavigatedTo = LastWorkspaceNavigatedTo;
                LastWorkspaceNavigatedTo = workspace;

                (System.Windows.Application.Current.MainWindow as MainWindow).ContentHolder.Children.Clear();
                (System.Windows.Application.Current.MainWindow as MainWindow).ContentHolder.Children.Add(control);
                (System.Windows.Application.Current.MainWindow as MainWindow).MainMenu.Background = control.Background;
                ((MainViewModel)(System.Windows.Application.Current.MainWindow as MainWindow).DataContext).HomeMenuSize = height;

                // this hides the slider on and off the screen
                NavigationController.HideNavigationMenu();

                // Every navigation that gets this far adds a new entry keyed by the workspace
                // name. The earlier removal step keeps at most one entry per workspace that falls
                // to the default branch.
                _controls.Add(new KeyValuePair<string, UserControl>(workspace.ToString(), control));

                // Once the control is on screen, a ControlFocus event sent through the event
                // aggregator names the field to focus and carries the control's view model (null
                // when the data context isn't a ViewModelBase). Pools and CheckIn share PoolID,
                // and Panels and Attendance share PanelID. Excusals, Reports and any workspace not
                // listed publish nothing.
                switch (workspace)
                {
                    case Workspace.Admin_Jurors:
                        GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.JurorSearch_JurorID, control.DataContext as ViewModelBase));
                        break;
                    case Workspace.Pools:
                    case Workspace.CheckIn:
                        GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.PoolID, control.DataContext as ViewModelBase));
                        break;
                    case Workspace.Payments:
                        GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.PaymentID, control.DataContext as ViewModelBase));
                        break;
                    case Workspace.Panels:
                    case Workspace.Attendance:
                        GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.PanelID, control.DataContext as ViewModelBase));
                        break;
                    case Workspace.Excusals:
                        break;
                    case Workspace.Reports:
                        break;
                }

            }
            catch (Exception ex)
            {
                // Any exception is passed on to the caller; the finally block clears _navigating
                // before it leaves this method.
                throw ex;
            }
            finally
            {
                // used to flag if we're in the middle of navigating
                _navigating = false;
            }
        }

        #region Navigation Menu
        /// <summary>
        /// Needs the content holder to have a child already, which only a completed navigation
        /// provides; before that, Children[0] throws. It copies that control's background to the
        /// menu before making the menu visible, matching what navigation does.
        /// </summary>
        public static void ShowNavigationMenu()
        {
            UserControl  control = (UserControl)(System.Windows.Application.Current.MainWindow as MainWindow).ContentHolder.Children[0];
            (System.Windows.Application.Current.MainWindow as MainWindow).MainMenu.Background = control.Background;
            ((MainViewModel)(System.Windows.Application.Current.MainWindow as MainWindow).DataContext).MenuVisible = Visibility.Visible;
        }
        /// <summary>
        /// Collapsed, unlike Hidden, makes the menu take no layout space. NavigateToWorkspace calls
        /// this after every screen change.
        /// </summary>
        public static void HideNavigationMenu()
        {
            ((MainViewModel)(System.Windows.Application.Current.MainWindow as MainWindow).DataContext).MenuVisible = Visibility.Collapsed;
        }
        #endregion

        #region Override Window

        /// <summary>
        /// Holds the open override dialog so that CloseOverrideWindow can reach it while it is
        /// showing. Each show replaces the field with a new window.
        /// </summary>
        private static OverrideView _overrideView = null;
        /// <summary>
        /// ShowDialog blocks until the window closes, so when this returns the dialog's view model
        /// is done with parms, and callers read OverrideSucceeded from it. The same parms reference
        /// is returned.
        /// </summary>
        public static OverrideParams ShowOverrideWindow(OverrideParams parms)
        {
            _overrideView = new OverrideView();
            ((OverrideViewModel)_overrideView.DataContext).Parms = parms;
            _overrideView.ShowDialog();
            return parms;
        }
        /// <summary>
        /// Needs a prior ShowOverrideWindow whose window is still referenced; with the field null,
        /// Close throws. Clearing the field afterwards lets the next show start fresh.
        /// </summary>
        public static void CloseOverrideWindow()
        {
            _overrideView.Close();
            _overrideView = null;
        }
        #endregion

        #region Report Export

        /// <summary>
        /// The report export and import windows take no parameters and return nothing. Each Show
        /// builds a new window and blocks until it closes.
        /// </summary>
        private static ReportExport _reportExportView = null;
        public static void ShowReportExportWindow()
        {
            _reportExportView = new ReportExport();
            _reportExportView.ShowDialog();
        }
        /// <summary>
        /// Like every Close method without a null check, this must run while its window is still
        /// referenced in the field, usually while the dialog is open.
        /// </summary>
        public static void CloseReportExportWindow()
        {
            _reportExportView.Close();
            _reportExportView = null;
        }


        private static ReportImport _reportImportView = null;
        /// <summary>
        /// Builds a new ReportImport window on each call; the paired close below clears the field
        /// again.
        /// </summary>
        public static void ShowReportImportWindow()
        {
            _reportImportView = new ReportImport();
            _reportImportView.ShowDialog();
        }
        public static void CloseReportImportWindow()
        {
            _reportImportView.Close();
            _reportImportView = null;
        }
        #endregion

        #region Fee Export
        private static FeeExport _feeExportView = null;
        /// <summary>
        /// The fee export and import windows follow the same parameterless pattern as the report
        /// windows.
        /// </summary>
        public static void ShowFeeExportWindow()
        {
            _feeExportView = new FeeExport();
            _feeExportView.ShowDialog();
        }
        public static void CloseFeeExportWindow()
        {
            _feeExportView.Close();
            _feeExportView = null;
        }
        #endregion
        #region Fee Import

        private static FeeImport _feeImportView = null;
        /// <summary>
        /// Builds a new FeeImport window on each call and blocks until it closes.
        /// </summary>
        public static void ShowFeeImportWindow()
        {
            _feeImportView = new FeeImport();
            _feeImportView.ShowDialog();
        }
        public static void CloseFeeImportWindow()
        {
            _feeImportView.Close();
            _feeImportView = null;
        }
        #endregion

        #region Questionnaire Export
        private static QuestionnaireExport _questionnaireExportWindow = null;
        /// <summary>
        /// The questionnaire export and import windows also take no parameters and block in
        /// ShowDialog.
        /// </summary>
        public static void ShowQuestionnaireExportWindow()
        {
            _questionnaireExportWindow = new QuestionnaireExport();
            _questionnaireExportWindow.ShowDialog();
        }
        public static void CloseQuestionnaireExportWindow()
        {
            _questionnaireExportWindow.Close();
            _questionnaireExportWindow = null;
        }
        #endregion
        #region Questionnaire Import


        private static QuestionnaireImport _questionnaireImport = null;
        /// <summary>
        /// Builds a new QuestionnaireImport window on each call; CloseQuestionnaireImportWindow
        /// releases it.
        /// </summary>
        public static void ShowQuestionnaireImportWindow()
        {
            _questionnaireImport = new QuestionnaireImport();
            _questionnaireImport.ShowDialog();
        }
        public static void CloseQuestionnaireImportWindow()
        {
            _questionnaireImport.Close();
            _questionnaireImport = null;
        }
        #endregion

        #region Change Password Window
        private static ChangePasswordWindow _changePasswordWindow = null;
        /// <summary>
        /// parms is handed to the view model as given, with no default for null, and the same
        /// object is returned once the dialog closes.
        /// </summary>
        public static ChangePasswordParms ShowChangePasswordWindow(ChangePasswordParms parms)
        {
            _changePasswordWindow = new ChangePasswordWindow();
            ((ChangePasswordViewModel)_changePasswordWindow.DataContext).Parms = parms;
            _changePasswordWindow.ShowDialog();
            return parms;
        }
        public static void CloseChangePasswordWindow()
        {
            _changePasswordWindow.Close();
            _changePasswordWindow = null;
        }
        #endregion

        #region Venire View

        private static SearchPoolsView _searchPoolView = null;
        /// <summary>
        /// Uses the caller's parms when one is given, otherwise a new SearchPoolsParms. The
        /// returned object is the one the view model received, so callers read whatever the dialog
        /// stored on it.
        /// </summary>
        public static SearchPoolsParms ShowSearchPoolsWindow(SearchPoolsParms inParms = null)
        {
            SearchPoolsParms parms = new SearchPoolsParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            _searchPoolView = new SearchPoolsView();
            ((SearchPoolsViewModel)_searchPoolView.DataContext).Parms = parms;
            _searchPoolView.ShowDialog();
            return parms;
        }


        /// <summary>
        /// Closes the pool search dialog and clears the field; it needs ShowSearchPoolsWindow to
        /// have set the field first.
        /// </summary>
        public static void CloseSearchPoolsWindow()
        {
            _searchPoolView.Close();
            _searchPoolView = null;
        }

        #endregion

        #region JurorView
        
        private static SearchJurorsView _searchJurorsView = null;
        /// <summary>
        /// Same pattern as the pool search: the optional input replaces the default
        /// SearchJurorsParms, and that object comes back after the dialog closes.
        /// </summary>
        public static SearchJurorsParms ShowSearchJurorsWindow(SearchJurorsParms inParms = null)
        {

            SearchJurorsParms parms = new SearchJurorsParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            _searchJurorsView = new SearchJurorsView();
            ((SearchJurorsViewModel)_searchJurorsView.DataContext).Parms = parms;
            _searchJurorsView.ShowDialog();
            return parms;
        }
        public static void CloseSearchJurorsWindow()
        {
            _searchJurorsView.Close();
            _searchJurorsView = null;
        }

        #endregion


        #region Panel View

        private static SearchPanelsView _searchPanelView = null;
        /// <summary>
        /// The panel search defaults to a new SearchPanelsParms when none is passed.
        /// </summary>
        public static SearchPanelsParms ShowSearchPanelsWindow(SearchPanelsParms inParms = null)
        {

            SearchPanelsParms parms = new SearchPanelsParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            _searchPanelView = new SearchPanelsView();
            ((SearchPanelsViewModel)_searchPanelView.DataContext).Parms = parms;
            _searchPanelView.ShowDialog();
            return parms;
        }
        public static void CloseSearchPanelsWindow()
        {
            _searchPanelView.Close();
            _searchPanelView = null;
        }
        #endregion

        #region Case Event View

        private static SearchCaseEventsView _searchCaseEventsView = null;
        /// <summary>
        /// The case event search defaults to a new SearchCaseEventsParms when none is passed.
        /// </summary>
        public static SearchCaseEventsParms ShowSearchCaseEventsWindow(SearchCaseEventsParms inParms = null)
        {

            SearchCaseEventsParms parms = new SearchCaseEventsParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            _searchCaseEventsView = new SearchCaseEventsView();
            ((SearchCaseEventsViewModel)_searchCaseEventsView.DataContext).Parms = parms;
            _searchCaseEventsView.ShowDialog();
            return parms;
        }
        public static void CloseSearchCaseEventsWindow()
        {
            _searchCaseEventsView.Close();
            _searchCaseEventsView = null;
        }

        #endregion

        #region Panel Juror Action View

        private static PanelJurorActionView _panelJurorActionView = null;
        /// <summary>
        /// parms is required here and goes to the view model unchanged; no default is built for
        /// null.
        /// </summary>
        public static PanelJurorActionsParms ShowPanelJurorActionWindow(PanelJurorActionsParms parms)
        {
            _panelJurorActionView = new PanelJurorActionView();
            ((PanelJurorActionViewModel)_panelJurorActionView.DataContext).Parms = parms;
            _panelJurorActionView.ShowDialog();
            return parms;
        }
        public static void ClosePanelJurorActionWindow()
        {
            _panelJurorActionView.Close();
            _panelJurorActionView = null;
        }
        #endregion

        #region Change Groupnumber window
        private static ChangeGroupNumberView _changeGroupNumberView = null;
        /// <summary>
        /// Passes the caller's parms straight to the group number dialog and returns it after
        /// ShowDialog.
        /// </summary>
        public static ChangeGroupNumberParms ShowChangeGroupNumberView(ChangeGroupNumberParms parms)
        {
            _changeGroupNumberView = new ChangeGroupNumberView();
            ((ChangeGroupNumberViewModel)_changeGroupNumberView.DataContext).Parms = parms;
            _changeGroupNumberView.ShowDialog();
            return parms;
        }
        public static void CloseChangeGroupNumberView()
        {
            _changeGroupNumberView.Close();
            _changeGroupNumberView = null;
        }
        #endregion

        #region Get Date window
        private static GetDateView _getDateView = null;
        /// <summary>
        /// Passes the caller's parms straight to the date dialog and returns it once the user has
        /// closed it.
        /// </summary>
        public static GetDateParms ShowGetDateView(GetDateParms parms)
        {
            _getDateView = new GetDateView();
            ((GetDateViewModel)_getDateView.DataContext).Parms = parms;
            _getDateView.ShowDialog();
            return parms;
        }
        public static void CloseGetDateView()
        {
            _getDateView.Close();
            _getDateView = null;
        }
        #endregion

        #region Add Custom History window
        private static AddCustomHistoryView _addCustomHistoryView = null;
        /// <summary>
        /// The optional parameter itself is replaced when null, instead of going through a separate
        /// local as the other Show methods do.
        /// </summary>
        public static AddCustomHistoryParms ShowAddCustomHistoryView(AddCustomHistoryParms parms = null)
        {
            if (parms == null)
            {
                parms = new AddCustomHistoryParms();
            }

            _addCustomHistoryView = new AddCustomHistoryView();
            ((AddCustomHistoryViewModel)_addCustomHistoryView.DataContext).Parms = parms;
            _addCustomHistoryView.ShowDialog();
            return parms;
        }
        public static void CloseAddCustomHistoryView()
        {
            _addCustomHistoryView.Close();
            _addCustomHistoryView = null;
        }

        #endregion

        #region Unclaimed Funds window
        private static UnclaimedFundsView _unclaimedFundsView = null;
        /// <summary>
        /// Builds a default UnclaimedFundsParms for a null argument. CloseUnclaimedFundsView later
        /// reads the parms back from the view model.
        /// </summary>
        public static UnclaimedFundsParms ShowUnclaimedFundsView(UnclaimedFundsParms parms = null)
        {
            if (parms == null)
            {
                parms = new UnclaimedFundsParms();
            }
            _unclaimedFundsView = new UnclaimedFundsView();
            ((UnclaimedFundsViewModel)_unclaimedFundsView.DataContext).Parms = parms;
            _unclaimedFundsView.ShowDialog();
            return parms;
        }
        /// <summary>
        /// Reads the parms from the view model before closing, because the field is cleared
        /// afterwards. A payment id is taken only when OpenPaymentBatch is set, and OpenPayment is
        /// published only after the window has closed and only for ids above zero. Example:
        /// OpenPaymentBatch true with batch Id 57 closes the window, then publishes 57;
        /// OpenPaymentBatch false keeps 0 and sends nothing.
        /// </summary>
        public static void CloseUnclaimedFundsView()
        {
            UnclaimedFundsParms parms = ((UnclaimedFundsViewModel)_unclaimedFundsView.DataContext).Parms;

            // capture user paymentId so we can send event, and then hide this dialog
            long PaymentId = 0;
            if (parms.OpenPaymentBatch)
            {
                // PaymentBatch must be set whenever OpenPaymentBatch is true, since its Id is read
                // with no null check.
                PaymentId = parms.PaymentBatch.Id;
            }

            // Close
            _unclaimedFundsView.Close(); _unclaimedFundsView = null;

            // Send the event
            if (PaymentId > 0)
            {
                // Publishing after Close means any subscriber that opens the payment runs with
                // this dialog already gone.
                GetEvent<OpenPayment>().Publish(PaymentId);
            }
        }
        #endregion

        #region EditDates window
        private static EditDatesView _editDatesView = null;
        /// <summary>
        /// Passes the caller's parms to the edit dates dialog; the paired close releases the
        /// window.
        /// </summary>
        public static EditDatesParms ShowEditDatesView(EditDatesParms parms)
        {
            _editDatesView = new EditDatesView();
            ((EditDatesViewModel)_editDatesView.DataContext).Parms = parms;
            _editDatesView.ShowDialog();
            return parms;
        }
        public static void CloseEditDatesView()
        {
            _editDatesView.Close();
            _editDatesView = null;
        }

        #endregion

        #region AddJurors window
        private static AddJurorsView _addJurorsView = null;
        /// <summary>
        /// Passes the caller's parms to the add jurors dialog and returns it after ShowDialog.
        /// </summary>
        public static AddJurorsParms ShowAddJurorsView(AddJurorsParms parms)
        {
            _addJurorsView = new AddJurorsView();
            ((AddJurorsViewModel)_addJurorsView.DataContext).Parms = parms;
            _addJurorsView.ShowDialog();
            return parms;
        }
        public static void CloseAddJurorsView()
        {
            _addJurorsView.Close();
            _addJurorsView = null;
        }

        #endregion

        #region GetSeeds window
        private static GetSeedsView _getSeedsView = null;
        /// <summary>
        /// Takes no input: it always starts from a new GetSeedsParms and returns it once the dialog
        /// closes.
        /// </summary>
        public static GetSeedsParms ShowGetSeedsView()
        {
            GetSeedsParms parms = new GetSeedsParms();

            _getSeedsView = new GetSeedsView();
            ((GetSeedsViewModel)_getSeedsView.DataContext).Parms = parms;
            _getSeedsView.ShowDialog();
            return parms;
        }
        public static void CloseGetSeedsView()
        {
            _getSeedsView.Close();
            _getSeedsView = null;
        }

        #endregion

        #region SelectJurorsForAttendance window
        private static SelectJurorsForAttendanceView _selectJurorsForAttendanceView = null;
        /// <summary>
        /// Passes the caller's parms to the attendance selection dialog without a null default.
        /// </summary>
        public static SelectJurorsForAttendanceParms ShowSelectJurorsForAttendanceView(SelectJurorsForAttendanceParms parms)
        {
            _selectJurorsForAttendanceView = new SelectJurorsForAttendanceView();
            ((SelectJurorsForAttendanceViewModel)_selectJurorsForAttendanceView.DataContext).Parms = parms;
            _selectJurorsForAttendanceView.ShowDialog();
            return parms;
        }
        public static void CloseSelectJurorsForAttendanceView()
        {
            _selectJurorsForAttendanceView.Close();
            _selectJurorsForAttendanceView = null;
        }

        #endregion

        #region SearchPayments window
        private static SearchPaymentsView _showSearchPaymentsView = null;
        /// <summary>
        /// The payment search defaults to a new SearchPaymentsParms when no input is given.
        /// </summary>
        public static SearchPaymentsParms ShowSearchPaymentsView(SearchPaymentsParms inParms = null)
        {
            SearchPaymentsParms parms = new SearchPaymentsParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            _showSearchPaymentsView = new SearchPaymentsView();
            ((SearchPaymentsViewModel)_showSearchPaymentsView.DataContext).Parms = parms;
            _showSearchPaymentsView.ShowDialog();
            return parms;
        }
        public static void CloseSearchPaymentsView()
        {
            _showSearchPaymentsView.Close();
            _showSearchPaymentsView = null;
        }
        #endregion

        #region JurorExcusal window
        private static JurorExcusalView _showJurorExcusalView = null;
        /// <summary>
        /// The juror excusal dialog defaults to a new JurorExcusalParms when no input is given.
        /// </summary>
        public static JurorExcusalParms ShowJurorExcusalView(JurorExcusalParms inParms = null)
        {
            JurorExcusalParms parms = new JurorExcusalParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            _showJurorExcusalView = new JurorExcusalView();
            ((JurorExcusalViewModel)_showJurorExcusalView.DataContext).Parms = parms;
            _showJurorExcusalView.ShowDialog();
            return parms;
        }
        public static void CloseJurorExcusalView()
        {
            _showJurorExcusalView.Close();
            _showJurorExcusalView = null;
        }

        #endregion

        #region EditJuror window
        private static EditJurorView _showEditJurorView = null;
        /// <summary>
        /// The edit juror dialog defaults to a new EditJurorParms when no input is given.
        /// </summary>
        public static EditJurorParms ShowEditJurorView(EditJurorParms inParms = null)
        {
            EditJurorParms parms = new EditJurorParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            _showEditJurorView = new EditJurorView();
            ((EditJurorViewModel)_showEditJurorView.DataContext).Parms = parms;
            _showEditJurorView.ShowDialog();
            return parms;
        }
        public static void CloseEditJurorView()
        {
            _showEditJurorView.Close();
            _showEditJurorView = null;
        }

        #endregion
        #region Kiosk Window
        /// <summary>
        /// Typed as Window because any of five kiosk view classes may be stored here. Each of them
        /// must carry a KioskViewModel as DataContext for the cast in ShowKioskView and
        /// CloseKioskView.
        /// </summary>
        private static Window _showKioskView = null;
        /// <summary>
        /// Sets both kiosk flags before the dialog opens and picks one of five kiosk windows from
        /// the settings. After ShowDialog returns it clears CheckToStartKioskManager again, while
        /// KioskWasStarted stays true.
        /// </summary>
        public static KioskParms ShowKioskView(KioskParms inParms = null)
        {
            // we use this flag to let any other jurors who are checking in know to display the check-in this juror kiosk feature
            Singleton.CheckToStartKioskManager = true;
            // triggers the starting of later events
            Singleton.KioskWasStarted = true;

            KioskParms parms = new KioskParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            // The order of the checks settles overlaps: ShowBig3KioskView wins over
            // ShowBig2KioskView, which wins over ShowAltKioskView. Example: Big3 off, Big2 off,
            // Alt on and Big on gives KioskAlt2View; all four off gives KioskView.
            if (Singleton.Setting.ShowBig3KioskView)
            {
                _showKioskView = new KioskAlt4View();
            }
            else if (Singleton.Setting.ShowBig2KioskView)
            {
                _showKioskView = new KioskAlt3View();
            }
            else if (Singleton.Setting.ShowAltKioskView)
            {
                // ShowBigKioskView is consulted only when ShowAltKioskView is on and neither of
                // the first two settings is.
                if (Singleton.Setting.ShowBigKioskView)
                {
                    _showKioskView = new KioskAlt2View();
                }
                else
                {
                    _showKioskView = new KioskAltView();
                }
            }
            else
            {
                _showKioskView = new KioskView();
            }

            ((KioskViewModel)_showKioskView.DataContext).Parms = parms;
            _showKioskView.ShowDialog();
            // Reached only after the kiosk dialog has closed, so the flag stays set for the whole
            // kiosk session.
            Singleton.CheckToStartKioskManager = false;
            return parms;
        }
        /// <summary>
        /// StopListening runs before Close, while the view model is still reachable through the
        /// window. The kiosk window must be open for this to work.
        /// </summary>
        public static void CloseKioskView()
        {
            (_showKioskView.DataContext as KioskViewModel).StopListening();
            _showKioskView.Close();
            _showKioskView = null;
        }

        #endregion

        #region JurorRoom view
        /// <summary>
        /// Stored as Window and built as a JurorRoomView; its DataContext must be a
        /// JurorRoomViewModel.
        /// </summary>
        private static Window _showJurorRoomView = null;
        public static JurorRoomParms ShowJurorRoomView(JurorRoomParms inParms = null)
        {
            JurorRoomParms parms = new JurorRoomParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            _showJurorRoomView = new JurorRoomView();
            ((JurorRoomViewModel)_showJurorRoomView.DataContext).Parms = parms;
            _showJurorRoomView.ShowDialog();
            return parms;
        }
        public static void CloseJurorRoomView()
        {
            _showJurorRoomView.Close();
            _showJurorRoomView = null;
        }

        #endregion

        #region Cash Payment Search view
        private static CashPaymentsView _showCashPaymentBiew = null;
        /// <summary>
        /// The cash payment dialog defaults to a new CashPaymentsParms when none is given and
        /// returns it after the dialog closes.
        /// </summary>
        public static CashPaymentsParms ShowCashPaymentView(CashPaymentsParms inParms = null)
        {
            CashPaymentsParms parms = new CashPaymentsParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            _showCashPaymentBiew = new CashPaymentsView();
            ((CashPaymentViewModel)_showCashPaymentBiew.DataContext).Parms = parms;
            _showCashPaymentBiew.ShowDialog();
            return parms;
        }
        /// <summary>
        /// Closes the cash payment dialog and clears its field; it needs a prior
        /// ShowCashPaymentView.
        /// </summary>
        public static void CloseCashPaymentView()
        {
            _showCashPaymentBiew.Close();
            _showCashPaymentBiew = null;
        }

        #endregion

        #region SearchExcuseItemsView
        private static SearchExcuseItemView _showSearchExcuseItemsParms = null;

        /// <summary>
        /// Defaults to a new SearchExcuseItemsParms when none is given and returns the object the
        /// view model received.
        /// </summary>
        public static SearchExcuseItemsParms ShowSearchExcuseItemsParms(SearchExcuseItemsParms inParms = null)
        {
            SearchExcuseItemsParms parms = new SearchExcuseItemsParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            _showSearchExcuseItemsParms = new SearchExcuseItemView();
            ((SearchExcuseItemsViewModel)_showSearchExcuseItemsParms.DataContext).Parms = parms;
            _showSearchExcuseItemsParms.ShowDialog();
            return parms;
        }
        public static void CloseSearchExcuseItemsParms()
        {
            _showSearchExcuseItemsParms.Close();
            _showSearchExcuseItemsParms = null;
        }

        #endregion

        #region SelectMasterPoolView -- used to select a master pool when drawing a child pool
        private static SelectMasterPoolView _selectMasterPoolView = null;
        /// <summary>
        /// Fills parms.Pools only when the caller left it null. It then searches master pools
        /// starting one year before now and keeps the result only when it has at least one pool, so
        /// an empty or null search leaves Pools null for the dialog. A caller-supplied list, even
        /// an empty one, is used as it is.
        /// </summary>
        public static SelectMasterPoolParms ShowSelectMasterPoolView(SelectMasterPoolParms parms)
        {
            // see if we have a list of pools, if not, lets get one so we can filter to master pools
            if (parms.Pools == null)
            {
                PoolSearchFilter filter = new PoolSearchFilter();
                filter.SearchMasterPoolsOnly = true;
                filter.StartDate = DateTime.Now.AddYears(-1);
                List<Pool> pools = ServiceLocator.VenireService.SearchPools(filter);
                if (pools != null && pools.Count > 0)
                {
                    parms.Pools = pools;
                }
            }

            _selectMasterPoolView = new SelectMasterPoolView();
            ((SelectMasterPoolViewModel)_selectMasterPoolView.DataContext).Parms = parms;
            _selectMasterPoolView.ShowDialog();
            return parms;
        }
        public static void CloseSelectMasterPoolView()
        {
            _selectMasterPoolView.Close();
            _selectMasterPoolView = null;
        }

        #endregion

        #region DocumentWindow
        private static DocumentWindow _documentWindow = null;
        /// <summary>
        /// Allows one document window at a time: while the field is set, another call returns null
        /// without opening anything. The field isn't cleared when ShowDialog returns, so
        /// CloseDocumentWindow or NullDocumentWindow must run before the next document can be
        /// shown.
        /// </summary>
        public static DocumentParms ShowDocumentWindow(DocumentParms parms)
        {
            // document doesn't close if we don't get the document window first
            if (_documentWindow != null)
                return null;

            _documentWindow = new DocumentWindow();
            ((DocumentViewModel)_documentWindow.DataContext).Parms = parms;
            _documentWindow.ShowDialog();
            return parms;
        }
        /// <summary>
        /// Unlike the other Close methods, this one tolerates a null field, so calling it again
        /// when nothing is open only leaves the field null.
        /// </summary>
        public static void CloseDocumentWindow()
        {
            if (_documentWindow != null)
                _documentWindow.Close();
            _documentWindow = null;
        }
        /// <summary>
        /// Clears the field without closing anything, for a window already closed by other means,
        /// so that the next ShowDocumentWindow is allowed to open.
        /// </summary>
        public static void NullDocumentWindow()
        {
            _documentWindow = null;
        }
        #endregion

        #region SelectDocumentWindow
        private static SelectDocumentWindow _selectDocumentWindow = null;
        /// <summary>
        /// Passes the caller's parms to the document selection dialog and returns it after
        /// ShowDialog.
        /// </summary>
        public static SelectDocumentParms ShowSelectDocumentWindow(SelectDocumentParms parms)
        {
            _selectDocumentWindow = new SelectDocumentWindow();
            ((SelectDocumentViewModel)_selectDocumentWindow.DataContext).Parms = parms;
            _selectDocumentWindow.ShowDialog();
            return parms;
        }
        public static void CloseSelectDocumentWindow()
        {
            _selectDocumentWindow.Close();
            _selectDocumentWindow = null;
        }
        #endregion

        #region CaseEvent window

        private static CaseEventView _caseEventView = null;
        /// <summary>
        /// Checks CaseEvents through HasPermision before building anything. On refusal it returns
        /// null, so callers must handle a null result as well as their own parms.
        /// </summary>
        public static CaseEventParms ShowCaseEventWindow(CaseEventParms inParms)
        {
            // make sure they have permission to access history screens
            if (!NavigationController.HasPermision(RightConstants.CaseEvents, "Case Events"))
            {
                return null;
            }

            CaseEventParms parms = new CaseEventParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            _caseEventView = new CaseEventView();
            ((CaseEventViewModel)_caseEventView.DataContext).Parms = parms;
            _caseEventView.ShowDialog();
            return parms;
        }
        public static void CloseCaseEventWindow()
        {
            _caseEventView.Close();
            _caseEventView = null;
        }

        #endregion

        #region OMR Summons window

        private static OMRSummonsView _omrSummonsView = null;
        /// <summary>
        /// Checks OMR_Summons through HasPermision first and returns null when neither the right
        /// nor an override allows it.
        /// </summary>
        public static OMRSummonsParms ShowOMRSummonsWindow(OMRSummonsParms inParms = null)
        {
            // make sure they have permission
            if (!NavigationController.HasPermision(RightConstants.OMR_Summons, "OMR Summons"))
            {
                return null;
            }

            OMRSummonsParms parms = new OMRSummonsParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            _omrSummonsView = new OMRSummonsView();
            ((OMRSummonsViewModel)_omrSummonsView.DataContext).Parms = parms;
            _omrSummonsView.ShowDialog();
            return parms;
        }
        public static void CloseOMRSummonsWindow()
        {
            _omrSummonsView.Close();
            _omrSummonsView = null;
        }

        #endregion

        #region BarscanStatusUpdate window

        private static BarscanStatusUpdateView _BarscanStatusUpdateView = null;
        /// <summary>
        /// Checks BarscanStatusUpdate through HasPermision first. A refusal returns null without
        /// building the window.
        /// </summary>
        public static BarscanStatusUpdateParms ShowBarscanStatusUpdateWindow(BarscanStatusUpdateParms inParms = null)
        {
            // make sure they have permission
            if (!NavigationController.HasPermision(RightConstants.BarscanStatusUpdate, "Barcode Status Update"))
            {
                return null;
            }

            BarscanStatusUpdateParms parms = new BarscanStatusUpdateParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            _BarscanStatusUpdateView = new BarscanStatusUpdateView();
            ((BarscanStatusUpdateViewModel)_BarscanStatusUpdateView.DataContext).Parms = parms;
            _BarscanStatusUpdateView.ShowDialog();
            return parms;
        }
        public static void CloseBarscanStatusUpdateWindow()
        {
            _BarscanStatusUpdateView.Close();
            _BarscanStatusUpdateView = null;
        }

        #endregion

        #region ExtraPanelFields window
        private static ExtraPanelFieldsView _extraPanelFieldView = null;
        /// <summary>
        /// The parameter has no default value, yet a null argument is still replaced by a new
        /// ExtraPanelFieldsParms.
        /// </summary>
        public static ExtraPanelFieldsParms ShowExtraPanelFieldWindow(ExtraPanelFieldsParms inParms)
        {
            ExtraPanelFieldsParms parms = new ExtraPanelFieldsParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            _extraPanelFieldView = new ExtraPanelFieldsView();
            ((ExtraPanelFieldsViewModel)_extraPanelFieldView.DataContext).Parms = parms;
            _extraPanelFieldView.ShowDialog();
            return parms;
        }
        /// <summary>
        /// Pairs with ShowExtraPanelFieldWindow and needs that window to be open.
        /// </summary>
        public static void Close_extraPanelFieldWindow()
        {
            _extraPanelFieldView.Close();
            _extraPanelFieldView = null;
        }
        #endregion

        #region JurorResidentialFields view

        private static JurorResidentialFieldsView _showJurorResidentialFieldsView = null;
        /// <summary>
        /// The residential fields dialog defaults to a new EditJurorResidentialParms when no input
        /// is given.
        /// </summary>
        public static EditJurorResidentialParms ShowJurorResidentialFieldsView(EditJurorResidentialParms inParms = null)
        {
            EditJurorResidentialParms parms = new EditJurorResidentialParms();
            if (inParms != null)
            {
                parms = inParms;
            }

            _showJurorResidentialFieldsView = new JurorResidentialFieldsView();
            ((JurorResidentialFieldsViewModel)_showJurorResidentialFieldsView.DataContext).Parms = parms;
            _showJurorResidentialFieldsView.ShowDialog();
            return parms;
        }
        public static void CloseJurorResidentialFieldsView()
        {
            _showJurorResidentialFieldsView.Close();
            _showJurorResidentialFieldsView = null;
        }

        #endregion

        /// <summary>
        /// Reports design mode whenever there is no main window at all; otherwise it asks
        /// DesignerProperties about the main window. Before MainWindow is assigned at start-up it
        /// therefore also returns true.
        /// </summary>
        public static bool IsInDesignMode
        {
            get { return System.Windows.Application.Current.MainWindow == null ? true : System.ComponentModel.DesignerProperties.GetIsInDesignMode(System.Windows.Application.Current.MainWindow); }
        }

        /// <summary>
        /// Resolved from the service container on every access rather than stored, so it reflects
        /// whatever the container holds at that moment.
        /// </summary>
        public static IEventAggregator EventAggregator
        {
            get { return GetService<IEventAggregator>(); }
        }

        /// <summary>
        /// Shortcut used to publish ControlFocus and OpenPayment. Prism's aggregator returns one
        /// instance per event type, so publishers and subscribers using the same aggregator meet on
        /// it.
        /// </summary>
        public static T GetEvent<T>() where T : Microsoft.Practices.Prism.Events.EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }
        /// <summary>
        /// Gets a service located in the container.
        /// </summary>
        /// <typeparam name="T">The type of service to get.</typeparam>
        /// <returns>An instance of the type, or null.</returns>
        public static T GetService<T>() where T : class
        {
            // Delegates to ServiceContainer.Instance, so the needed services must be registered
            // there before the first call.
            return ServiceContainer.Instance.GetService<T>();
        }


        /// <summary>
        /// Unlike the other dialogs, this one keeps no field and has no Close method here. The
        /// window is local, owned by the main window so it stays above it, and receives tables and
        /// header through its constructor.
        /// </summary>
        public static void ShowAuditWindow(Dictionary<string, List<long>> tables, string header)
        {
            AuditWindowView auditWindowView = new AuditWindowView(tables, header);
            auditWindowView.Owner = MainWindow.GetInstance();
            auditWindowView.ShowDialog();
        }
    }
}
