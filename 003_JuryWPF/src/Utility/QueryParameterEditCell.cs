/*
 * A Telerik grid column whose cell editor depends on the ReportParameter in the column's
 * DataContext. When that DataContext changes, the parameter's type, combo-list bytes and value are
 * copied into fields. CreateCellEditElement reads those fields to build a combo box, text box,
 * date picker, date-time picker or a sign button, and seeds the editor from StringValue.
 * UpdateSourceWithEditorValue then reads the same fields to find that editor's explicit binding,
 * push it to the source and collect validation errors. The switch statements in both methods must
 * stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.WPF.Views;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Input;



namespace Jury.WPF.Utility
{
    /// <summary>
    /// Create a custom GridViewColumn to reuse the cell editor
    /// </summary>
    public class QueryParameterEditCell : GridViewDataColumn
    {
        #region private members...

        /// <summary>
        /// binary data
        /// </summary>
        private List<byte> _comboListData;

        /// <summary>
        /// Defaults to the text-box case until a ReportParameter supplies a type.
        /// </summary>
        private string _dataType = "string";

        private string _stringValue = string.Empty;

        #endregion private members...

        // for custom parameter
        public QueryParameterEditCell()
            : base()
        {
            // Every DataContext change refreshes the type, list and value that the editor methods
            // later read.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(HandleDataContextChanged);
        }

        #region private properties...

        private string TypeOfData
        {
            get { return _dataType; }
            // The value is lower-cased so that a type such as "DateTime" matches the "datetime"
            // case labels. A null type throws here.
            set { _dataType = value.ToLower(); }
        }

        private List<byte> ComboList
        {
            get { return _comboListData; }
            set { _comboListData = value; }
        }

        #endregion private properties...

        #region private method...

        /// <summary>
        /// Requires ComboList to be non-null. Item 0 is a blank entry with an empty value and
        /// display, so "no value" can be chosen. One item follows for each row of the decoded
        /// table, so a two-row table yields three items.
        /// </summary>
        private List<ComboListItem> GetComboListItems()
        {
            List<ComboListItem> comboLstItem = new List<ComboListItem>();
            // Each item keeps only strings copied from its row, so the list remains usable after
            // the DataTable is disposed at the end of this block.
            using (var dtCombo = DataTableConverter.ConvertByteArrayToDataTable(ComboList.ToArray()))
            {
                ComboListItem cmbLstItem = null;
                cmbLstItem = new ComboListItem(string.Empty, string.Empty);
                comboLstItem.Add(cmbLstItem);
                for (int rowIndex = 0; rowIndex < dtCombo.Rows.Count; rowIndex++)
                {
                    cmbLstItem = new ComboListItem(dtCombo.Rows[rowIndex]);
                    comboLstItem.Add(cmbLstItem);
                }
            }
            return comboLstItem;
        }

        private void HandleDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any other DataContext, including null, is ignored, and the fields keep the previous
            // parameter's values.
            ReportParameter item = e.NewValue as ReportParameter;

            if (item != null)
            {
                TypeOfData = item.ParameterType;
                // A non-null list here makes the editor a combo box whatever ParameterType says.
                ComboList = item.ComboListData;
                StringValue = item.ParamValue;
            }
        }

        #endregion private method...

        /// <summary>
        /// Create the Editing to be used by our Column
        /// </summary>
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            Binding valueBinding = CreateValueBinding();
            FrameworkElement element = null;

            // A combo list takes precedence over TypeOfData.
            if (ComboList != null)
            {
                element = new RadComboBox();
                // Hint: this property will be used for validation
                BindingTarget = System.Windows.Controls.Primitives.Selector.SelectedValueProperty;
                element.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedValueProperty, valueBinding);
                var cmbElement = element as RadComboBox;
                cmbElement.ItemsSource = GetComboListItems();
                cmbElement.SelectedValuePath = "Value";
                // The binding is TwoWay with an Explicit trigger, so this direct assignment keeps
                // the binding in place. It only seeds the editor from StringValue, and the source
                // changes only when UpdateSource runs.
                cmbElement.SelectedValue = GetString();
            }
            else
            {
                // All numeric types are edited as plain text, and no parsing happens here. A
                // failure in conversion or in the property setter shows up as a validation error,
                // because ValidatesOnExceptions is set.
                switch (TypeOfData)
                {
                    case "string":
                    case "double":
                    case "long":
                    case "decimal":
                    case "money":
                    case "short":
                    case "int32":
                    case "int64":
                    case "int":
                        element = new TextBox();
                        BindingTarget = TextBox.TextProperty;
                        element.SetBinding(TextBox.TextProperty, valueBinding);
                        var tbElement = element as TextBox;
                        tbElement.Text = GetString();

                        break;
                    case "date":
                        element = new RadDatePicker();
                        BindingTarget = RadDateTimePicker.SelectedDateProperty;
                        element.SetBinding(RadDateTimePicker.SelectedDateProperty, valueBinding);
                        var dtElement = element as RadDatePicker;
                        dtElement.SelectedDate = GetDate();
                        // GetDate returns DateTime.MinValue's date when StringValue does not
                        // parse. For example, "abc" or "" opens the picker on today's date.
                        if (dtElement.SelectedDate == DateTime.MinValue)
                        {
                            dtElement.SelectedDate = DateTime.Now.Date;
                        }
                        dtElement.SelectionOnFocus = SelectionOnFocus.CaretToEnd;
                        break;
                    case "datetime":
                        element = new RadDateTimePicker();
                        BindingTarget = RadDateTimePicker.SelectedDateProperty;
                        element.SetBinding(RadDateTimePicker.SelectedDateProperty, valueBinding);
                        var dtLoElement = element as RadDateTimePicker;
                        dtLoElement.SelectedDate = GetDateTime();
                        // The same fallback applies as for dates, but it uses the current date and
                        // time.
                        if (dtLoElement.SelectedDate == DateTime.MinValue)
                        {
                            dtLoElement.SelectedDate = DateTime.Now;
                        }
                        dtLoElement.SelectionOnFocus = SelectionOnFocus.CaretToEnd;
                        break;

                    // This editor has no binding: the button writes to the ReportParameter
                    // directly. UpdateSourceWithEditorValue has no case for it, so it returns no
                    // errors.
                    case "signature":
                        RadButton btnSignature = new RadButton();
                        btnSignature.Content = "Sign";
                        btnSignature.Command = new DelegateCommand(x =>
                        {
                            // The context is read when the button is clicked, not when the editor
                            // is built. The cast throws if it is not a ReportParameter at that
                            // moment.
                            ReportParameter param = (ReportParameter)this.DataContext;

                            SignatureWindow singnatureWindow = new SignatureWindow(param.Prompt ,  null , "");
                            singnatureWindow.ShowDialog();
                            // On confirmation, the signature bytes are stored and ParamValue gets
                            // a marker text. On cancel, ParamValue is cleared but ImageBytes is
                            // left as it was.
                            if (singnatureWindow.DialogResult == true)
                            {
                                param.ImageBytes = singnatureWindow.Signature;
                                param.ParamValue = "Signature Set";
                            }
                            else
                            {
                                param.ParamValue = null;
                            }
                        });

                        element = btnSignature;

                        break;
                }
            }
            // An unlisted type with no combo list yields a null editor.
            return element;
        }

        /// <summary>
        /// With an Explicit trigger, edits stay in the editor until UpdateSourceWithEditorValue
        /// calls UpdateSource. The binding has no Source, so it resolves against the editor's
        /// inherited DataContext. Its path is copied from DataMemberBinding, which must therefore
        /// be set.
        /// </summary>
        private Binding CreateValueBinding()
        {
            Binding binding = new Binding();
            binding.Mode = BindingMode.TwoWay;
            binding.NotifyOnValidationError = true;
            binding.ValidatesOnExceptions = true;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            binding.Path = new PropertyPath(this.DataMemberBinding.Path.Path);
            return binding;
        }

        public override void CopyPropertiesFrom(Telerik.Windows.Controls.GridViewColumn source)
        {
            base.CopyPropertiesFrom(source);
            QueryParameterEditCell edtCell = source as QueryParameterEditCell;
            // Only StringValue is carried over. TypeOfData and ComboList keep their own values
            // until this column's DataContext changes.
            if (edtCell != null)
            {
                this.StringValue = edtCell.StringValue;
            }
        }

        public string StringValue
        {
            get { return _stringValue; }
            set { _stringValue = value; }
        }

        private string GetString()
        {
            return this.StringValue;
        }

        private DateTime GetDate()
        {
            DateTime val = DateTime.MinValue;
            // On a parse failure TryParse leaves MinValue, which the editors replace with today.
            // Parsing uses the current culture.
            DateTime.TryParse(this.StringValue, out val);
            // The time of day is dropped, so "date" editors always start at midnight.
            return val.Date;
        }

        private DateTime GetDateTime()
        {
            DateTime val = DateTime.MinValue;
            // The time of day is kept, unlike in GetDate.
            DateTime.TryParse(this.StringValue, out val);
            return val;
        }

        /// <summary>
        /// This method set the editing element value in data column.
        /// </summary>
        /// <param name="gridViewCell">Current selected cell</param>
        /// <returns>Binding errors if any are returned to be consumed by the framework</returns>
        public override IList<string> UpdateSourceWithEditorValue(GridViewCell gridViewCell)
        {
            var errors = new List<string>();
            FrameworkElement element = null;
            BindingExpression expression = null;

            // This branching mirrors CreateCellEditElement, so it reads the binding from the same
            // property that was bound there.
            if (
                ComboList == null)
            {
                switch (TypeOfData)
                {
                    case "string":
                    case "double":
                    case "long":
                    case "decimal":
                    case "money":
                    case "short":
                    case "int32":
                    case "int64":
                    case "int":
                        element = gridViewCell.GetEditingElement() as TextBox;
                        // ReadLocalValue returns the BindingExpression that SetBinding placed on
                        // the editor.
                        expression = element.ReadLocalValue(TextBox.TextProperty) as BindingExpression;
                        break;
                    case "date":
                        element = gridViewCell.GetEditingElement() as RadDatePicker;
                        expression = element.ReadLocalValue(RadDateTimePicker.SelectedDateProperty) as BindingExpression;
                        break;
                    case "datetime":
                        element = gridViewCell.GetEditingElement() as RadDateTimePicker;
                        expression = element.ReadLocalValue(RadDateTimePicker.SelectedDateProperty) as BindingExpression;
                        break;
                }
            }
            else
            {
                element = gridViewCell.GetEditingElement() as RadComboBox;
                expression = element.ReadLocalValue(System.Windows.Controls.Primitives.Selector.SelectedValueProperty) as BindingExpression;
            }
            // A null expression, as with the signature button, returns an empty list.
            if (expression != null)
            {
                // This is the only point where the edited value reaches the ReportParameter.
                expression.UpdateSource();

                // Errors are read after UpdateSource, so they reflect this push. For example, an
                // exception thrown by the property setter appears as its message.
                foreach (ValidationError error in Validation.GetErrors(element))
                {
                    errors.Add(error.ErrorContent.ToString());
                }
            }

            return errors.ToList();
        }
    }

    /// <summary>
    /// A value/display pair for the combo editor. The combo selects by Value through
    /// SelectedValuePath and shows Display through ToString.
    /// </summary>
    public class ComboListItem
    {
        public string Value { get; set; }
        public string Display { get; set; }

        public ComboListItem(string value, string display)
        {
            this.Value = value;
            this.Display = display;
        }

        public ComboListItem(System.Data.DataRow row)
        {
            // The row must have columns named "value" and "display", or the indexer throws. A
            // DBNull cell leaves that property null.
            if (row["value"] != DBNull.Value)
            {
                this.Value = row["value"].ToString();
            }
            if (row["display"] != DBNull.Value)
            {
                this.Display = row["display"].ToString();
            }
        }
        public override string ToString()
        {
            return Display;
        }
    }
}
