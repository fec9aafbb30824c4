using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Printing;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.Utility;
using Jury.WPF.ViewModels.Admin;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Jury.WPF.Views.Admin
{
    public class QuestionnaireView : UserControl, IUnSubscribe, IComponentConnector
    {
        private static QuestionnaireView _this;

        internal System.Windows.Controls.Grid MainMenu;

        internal RadGridView QuestionnairesGrid;

        internal GridViewComboBoxColumn CreateByUserId;

        internal GridViewDataColumn CreateDate;

        internal GridViewComboBoxColumn ModifyByUserId;

        internal GridViewDataColumn ModifyDate;

        internal RadGridView QuestionnaireItemsGrid;

        private bool _contentLoaded;

        public QuestionnaireView()
        {
            _this = this;
            InitializeComponent();
            MouseRightButtonUp(this, null);
            MouseRightButtonUpP(this, null);
        }

        public static QuestionnaireView GetInstance()
        {
            return _this;
        }

        public void RemoveEvents()
        {
            if (DataContext is Jury.WPF.Utility.ViewModelBase viewModelBase)
            {
                viewModelBase.UnSubscribeToEvents();
            }
        }

        protected Microsoft.Practices.Prism.Events.IEventAggregator EventAggregator => GetService<Microsoft.Practices.Prism.Events.IEventAggregator>();

        protected T GetEvent<T>() where T : Microsoft.Practices.Prism.Events.EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(QuestionnairesGrid);
        }

        private void MouseRightButtonUpP(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(QuestionnaireItemsGrid);
        }

        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.SortingState = SortingState.None;
                }

                if (grid.Name == "ReportsGrid")
                {
                    ColumnSortDescriptor item = new ColumnSortDescriptor
                    {
                        Column = grid.Columns["Code"],
                        SortDirection = ListSortDirection.Ascending
                    };
                    grid.SortDescriptors.Add(item);
                }
                else
                {
                    ColumnSortDescriptor item = new ColumnSortDescriptor
                    {
                        Column = grid.Columns["Id"],
                        SortDirection = ListSortDirection.Ascending
                    };
                    grid.SortDescriptors.Add(item);
                }

                grid.FilterDescriptors.SuspendNotifications();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.ClearFilters();
                }

                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {
            }
        }

        private void ExportToCSV(object sender, RoutedEventArgs e)
        {
            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                global::Jury.WPF.Utility.PrintExtensions.PrintPreview(QuestionnairesGrid, System.Printing.PageOrientation.Landscape, global::Jury.WPF.Utility.PrintExtensions.ZoomType.TwoWide);
            }
            else
            {
                ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(QuestionnairesGrid, false, false, "", null);
            }
        }

        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(QuestionnairesGrid, true, false, "", null);
        }

        private void ExportToCSV2(object sender, RoutedEventArgs e)
        {
            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                global::Jury.WPF.Utility.PrintExtensions.PrintPreview(QuestionnaireItemsGrid, System.Printing.PageOrientation.Landscape, global::Jury.WPF.Utility.PrintExtensions.ZoomType.TwoWide);
            }
            else
            {
                ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(QuestionnaireItemsGrid, false, false, "", null);
            }
        }

        private void ExportToExcel2(object sender, RoutedEventArgs e)
        {
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(QuestionnaireItemsGrid, true, false, "", null);
        }

        private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            if (!(DataContext is QuestionnairesViewModel viewModel))
            {
                return;
            }

            viewModel.Save();
            var queryableCollectionView = viewModel.QuestionnairesCollection;
            if (queryableCollectionView.Count > 0)
            {
                QuestionnairesGrid.SelectedItem = queryableCollectionView[0];
            }
            else
            {
                QuestionnairesGrid.SelectedItem = null;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                Uri resourceLocator = new Uri("/Jury.WPF;component/views/admin/questionnaireview.xaml", UriKind.Relative);
                global::System.Windows.Application.LoadComponent(this, resourceLocator);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    MainMenu = (global::System.Windows.Controls.Grid)target;
                    break;
                case 2:
                    QuestionnairesGrid = (global::Telerik.Windows.Controls.RadGridView)target;
                    ((UIElement)QuestionnairesGrid).MouseRightButtonUp += MouseRightButtonUp;
                    ((GridViewDataControl)QuestionnairesGrid).Filtered += Grid_Filtered;
                    break;
                case 3:
                    CreateByUserId = (global::Telerik.Windows.Controls.GridViewComboBoxColumn)target;
                    break;
                case 4:
                    CreateDate = (global::Telerik.Windows.Controls.GridViewDataColumn)target;
                    break;
                case 5:
                    ModifyByUserId = (global::Telerik.Windows.Controls.GridViewComboBoxColumn)target;
                    break;
                case 6:
                    ModifyDate = (global::Telerik.Windows.Controls.GridViewDataColumn)target;
                    break;
                case 7:
                    ((ButtonBase)(RadRibbonButton)target).Click += ExportToCSV;
                    break;
                case 8:
                    ((ButtonBase)(RadRibbonButton)target).Click += ExportToExcel;
                    break;
                case 9:
                    QuestionnaireItemsGrid = (global::Telerik.Windows.Controls.RadGridView)target;
                    ((UIElement)QuestionnaireItemsGrid).MouseRightButtonUp += MouseRightButtonUpP;
                    break;
                case 10:
                    ((ButtonBase)(RadRibbonButton)target).Click += ExportToCSV2;
                    break;
                case 11:
                    ((ButtonBase)(RadRibbonButton)target).Click += ExportToExcel2;
                    break;
                default:
                    _contentLoaded = true;
                    break;
            }
        }
    }
}
