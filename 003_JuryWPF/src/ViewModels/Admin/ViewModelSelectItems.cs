/*
 * Holds the parameters of an item-selection view and toggles the "Selected" property of all its
 * items at once. The toggle reads the state of the first item, flips it, writes that value to
 * every item, then raises Parms and scrolls the view's grid.
 */
using System.ComponentModel;
using Jury.Domain.Entities;
using Jury.WPF.Views.Admin;
using System.Windows.Threading;
using Jury.WPF.Utility;
using Jury.Infrastructure.CrossCutting.Utilities.ErrorHandling.Exceptions;
using Jury.Infrastructure.CrossCutting.Utilities.ErrorHandling;
using System.Windows;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.WPF.ClientServices;
using Telerik.Windows.Data;
using System.Windows.Input;
using Jury.ServiceAgent;

namespace Jury.WPF.ViewModels.Admin
{
    internal class ViewModelSelectItems : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private SelectItemParmas _parms;
        public SelectItemParmas Parms
        {
            get { return _parms; }
            set
            {
                _parms = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
            }
        }

        public ICommand SelectUnSelectCommand
        {
            get { return new DelegateCommand(SelectUnSelect); }
        }

        private void SelectUnSelect()
        {
            // With no items there is nothing to read a starting state from, so the toggle does
            // nothing.
            if (Parms.Items == null || Parms.Items.Count == 0)
                return;

            ICoreLib item = Parms.Items[0];
            string selm = item.GetPropByName("Selected");
            bool sel = false;
            // An unreadable value parses as false; for example, a first item showing "True" sets
            // every item to false, while "False" or an unparsable string sets every item to true.
            bool.TryParse(selm, out sel);
            sel = !sel;

            // Every item gets the same value, so items that differed from the first item become
            // uniform.
            foreach (ICoreLib tmp in Parms.Items)
            {
                tmp.SetPropByName("Selected", sel);
            }

            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("Parms"));

            if (Parms.view != null)
            {
                // The grid scrolls to the last item and then to the first, so the top of the list
                // is in view at the end.
                Parms.view.MainGrid.ScrollIntoView(Parms.Items[Parms.Items.Count - 1]);
                Parms.view.MainGrid.ScrollIntoView(Parms.Items[0]);
            }
        }
    }
}
