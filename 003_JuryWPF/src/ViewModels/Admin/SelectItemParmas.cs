/*
 * Carries the settings and result of an item-selection view: the items to show, the display
 * member, single or multiple selection, and the chosen item.
 */
using System.Collections.Generic;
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
using Jury.ServiceAgent;

namespace Jury.WPF.ViewModels.Admin
{
    public class SelectItemParmas
    {
        public SelectItemsView view { get; set; }
        public List<ICoreLib> Items { get; set; }
        public string DisplayMember { get; set; }
        public bool SelectOne { get; set; }
        /// <summary>
        /// Derived from SelectOne and always its opposite, so it cannot be set on its own.
        /// </summary>
        public bool SelectMany { get { return !SelectOne; } }
        public ICoreLib SelectedItem { get; set; }
        public bool Selected { get; set; }
    }
}
