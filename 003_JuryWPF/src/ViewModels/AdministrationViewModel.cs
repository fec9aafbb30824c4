/*
 * View model for an administration screen that turns UI commands into navigation requests. Every
 * command property is expression-bodied, so each read builds a new command object around one
 * private handler. Most handlers just ask NavigationController to switch to an admin workspace.
 * The security handler first checks a permission and can fall back to an override prompt before it
 * opens a modal dialog. IsBusy raises its own change notification, and DoEvents lets queued
 * dispatcher work run.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Jury.Domain.Entities;
using Jury.WPF.Utility;
using Jury.WPF.ViewModels.Admin;
using Jury.WPF.Views;
using Jury.WPF.Views.Admin;
using Jury.ServiceAgent;
using Jury.Domain;

namespace Jury.WPF.ViewModels
{
   /// <summary>
   /// Declares its own PropertyChanged event, which the IsBusy setter raises directly.
   /// </summary>
   public class AdministrationViewModel : ViewModelBase, INotifyPropertyChanged
   {
      private bool _isBusy;
      public event PropertyChangedEventHandler PropertyChanged;

      public bool IsBusy {
         get => _isBusy;
         // Raises the notification on every assignment, even when the value is unchanged. The
         // "IsBusy" string must match the property name for bindings to refresh.
         set {
            _isBusy = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsBusy"));
         }
      }

      /// <summary>
      /// Returns true at once only when the user holds the right and forceOverride is false.
      /// Otherwise it shows the override prompt and returns its result. For example, with
      /// forceOverride true and the right held, the prompt still appears. The method then returns
      /// false if that override fails.
      /// </summary>
      private bool HasPermision(RightConstants right, string rightDescription, bool forceOverride = false) {
         if(!ServiceLocator.PermissionService.DoesHavePermission(right) || forceOverride) {
            var overrideParams = new OverrideParams { Permissions = right.ToString(), Prompt = rightDescription };
            // OverrideSucceeded is read right after this call, so the override window must write
            // its result into this same params object before it returns.
            NavigationController.ShowOverrideWindow(overrideParams);
            if(!overrideParams.OverrideSucceeded) {
               return false;
            }

         }
         return true;
      }


      public ICommand ShowSecurityCommand => new DelegateCommand(ShowSecurity);
      /// <summary>
      /// Runs the same check as HasPermision, written out inline for the read-only administrative
      /// right with no forced override. If the user lacks the right and the override fails, nothing
      /// opens.
      /// </summary>
      private void ShowSecurity() {
         if(!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.ReadOnlyAccess_AdministrativeAccess)) {
            var overrideParams = new OverrideParams { Permissions = RightConstants.ReadOnlyAccess_AdministrativeAccess.ToString(), Prompt = "Administration Roles" };
            NavigationController.ShowOverrideWindow(overrideParams);
            if(!overrideParams.OverrideSucceeded) {
               return;
            }
         }

         var smv = new SecurityMaintenanceView();
         ((ViewModelSecurityMaintenance)smv.DataContext).Parms = new SecurityMaintenanceParmas();
         // Blocks until the dialog closes.
         smv.ShowDialog();
      }

      public ICommand ViewSettingsCommand => new SimpleDelegateCommand(ViewSettings);
      /// <summary>
      /// Like the other workspace handlers below, this one does no permission check. Access to
      /// these workspaces rests on whatever NavigationController or the target workspace enforces.
      /// </summary>
      private void ViewSettings() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_Settings);
      }

      public ICommand ViewFeesCommand => new SimpleDelegateCommand(ViewFees);
      private void ViewFees() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_Fees);
      }

      public ICommand ViewReportsCommand => new SimpleDelegateCommand(ViewReports);
      private void ViewReports() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_Reports);
      }

      public ICommand ViewQuestionnairesCommand => new SimpleDelegateCommand(ViewQuestionnaires);
      private void ViewQuestionnaires() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_Questionnaires);
      }

      public ICommand ViewLookupListsCommand => new SimpleDelegateCommand(ViewLookupLists);
      private void ViewLookupLists() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_LookupList);
      }

      public ICommand ViewSequenceNumbersCommand => new SimpleDelegateCommand(ViewSequenceNumbers);
      private void ViewSequenceNumbers() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_SequenceNumbers);
      }

      public ICommand ViewLoadTestsCommand => new SimpleDelegateCommand(ViewLoadTests);
      private void ViewLoadTests() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_LoadTests);
      }

      public ICommand ViewUsersCommand => new SimpleDelegateCommand(ViewUsers);
      private void ViewUsers() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_Users);
      }

      public ICommand ViewRightsCommand => new SimpleDelegateCommand(ViewRights);
      private void ViewRights() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_Rights);
      }

      public ICommand ViewRolesCommand => new SimpleDelegateCommand(ViewRoles);
      private void ViewRoles() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_Roles);
      }

      public ICommand ViewGLNumbersCommand => new SimpleDelegateCommand(ViewGLNumbers);
      private void ViewGLNumbers() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_GLNumbers);
      }

      public ICommand ViewJudgesCommand => new SimpleDelegateCommand(ViewJudges);
      private void ViewJudges() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_Judges);
      }

      public ICommand ViewCourtRoomsCommand => new SimpleDelegateCommand(ViewCourtRooms);
      private void ViewCourtRooms() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_CourtRooms);
      }

      public ICommand ViewDocumentTypesCommand => new SimpleDelegateCommand(ViewDocumentTypes);
      private void ViewDocumentTypes() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_DocumentTypes);
      }

      public ICommand ViewJurorStatusesCommand => new SimpleDelegateCommand(ViewJurorStatuses);
      private void ViewJurorStatuses() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_JurorStatuses);
      }

      public ICommand ViewPanelStatusesCommand => new SimpleDelegateCommand(ViewPanelStatuses);
      private void ViewPanelStatuses() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_PanelStatuses);
      }

      public ICommand ViewPoolJurorStatusesCommand => new SimpleDelegateCommand(ViewPoolJurorStatuses);
      private void ViewPoolJurorStatuses() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_PoolJurorStatuses);
      }

      public ICommand ViewPanelJurorStatusesCommand => new SimpleDelegateCommand(ViewPanelJurorStatuses);
      private void ViewPanelJurorStatuses() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_PanelJurorStatuses);
      }

      public ICommand ViewJurorsCommand => new SimpleDelegateCommand(ViewJurors);
      private void ViewJurors() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_Jurors);
      }

      public ICommand ViewZipCodesCommand => new SimpleDelegateCommand(ViewZipCodes);
      private void ViewZipCodes() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_ZipCode);
      }

      public ICommand ViewJurisdictionsCommand => new SimpleDelegateCommand(ViewJurisdictions);
      private void ViewJurisdictions() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_Jurisdiction);
      }

      public ICommand ViewPoolTypesCommand => new SimpleDelegateCommand(ViewPoolTypes);
      private void ViewPoolTypes() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_PoolType);
      }

      public ICommand ViewPanelTypesCommand => new SimpleDelegateCommand(ViewPanelTypes);
      private void ViewPanelTypes() {
         NavigationController.NavigateToWorkspace(Workspace.Admin_PanelType);
      }

      /// <summary>
      /// Uses DelegateCommand, as ShowSecurityCommand does, while the other navigation commands use
      /// SimpleDelegateCommand. The handler is public, so it can also be called directly.
      /// </summary>
      public ICommand ShowImportCommand => new DelegateCommand(ShowImport);
      public void ShowImport() {
         NavigationController.NavigateToWorkspace(Workspace.Import);
      }

      public ICommand ShowHomeCommand => new SimpleDelegateCommand(ShowHome);
      public void ShowHome() {
         NavigationController.NavigateToWorkspace(Workspace.Home);
      }

      public ICommand ShowMenuCommand => new SimpleDelegateCommand(ShowMenu);
      /// <summary>
      /// Opens the navigation menu instead of switching workspace.
      /// </summary>
      public void ShowMenu() {
         NavigationController.ShowNavigationMenu();
      }

      /// <summary>
      /// Synchronously queues an empty delegate at Background priority, which is below input and
      /// render priorities. On the UI thread the call returns only after pending higher-priority
      /// dispatcher work, such as layout and rendering, has been processed. It requires
      /// Application.Current to be non-null.
      /// </summary>
      public static void DoEvents() {
         Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
      }

      private List<RightConstants> _sessionRights = new List<RightConstants>();

   }
}
