/*
 * Supplies the item lists that scheduler combo boxes bind to. Judges and courtrooms are sorted
 * copies of the shared Singleton collections, built on first read and then cached. Event types are
 * fetched from the lookup retriever on each read, and panel types come straight from Singleton.
 * Every setter body is empty, so assigned values are discarded.
 */
using System.Collections.Generic;
using System.Linq;
using Jury.WPF.Utility;
using Jury.Domain.Entities;
namespace Jury.WPF.ViewModels
{
    public class SchedulerCombos : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    { 
        #region NotificationHandler
        /// <summary>
        /// Declared with new, this hides the ViewModelBase event, so handlers attached through this
        /// type are kept apart from those attached through the base.
        /// </summary>
        public new event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion 
        #region Public Properties

        private System.Collections.Generic.List<Judge> _judges;
        public System.Collections.Generic.List<Judge> Judges
        {
            get
            {
                // Filled only on first read, so later changes to Singleton.Judges do not show
                // here.
                if (_judges == null)
                {
                    _judges = new System.Collections.Generic.List<Judge>();
                    _judges.AddRange(Singleton.Judges.OrderBy(t => t.JudgeName).ToList());

                }

                return _judges;
            }
            set
            {

            }
        }
        private System.Collections.Generic.List<CourtRoom> _courtRooms;
        public System.Collections.Generic.List<CourtRoom> CourtRooms
        {
            get
            {
                if (_courtRooms == null)
                {
                    _courtRooms = new System.Collections.Generic.List<CourtRoom>();
                    // Ordered by Description, using the same cache-on-first-read pattern as
                    // Judges.
                    _courtRooms.AddRange(Singleton.CourtRooms.OrderBy(t => t.Description).ToList());

                }

                return _courtRooms;
            }
            set
            {

            }
        }

        public System.Collections.Generic.List<string> EventTypes
        {
            get
            {
                // Not cached, so each read runs a fresh lookup for the "EventType" category.
                return Singleton.LookupRetriever.GetActiveComboItems("EventType");
            }
            set
            {

            }
        }

        public System.Collections.Generic.List<Jury.Domain.Entities.PanelType> PanelTypes
        {
            get
            {
                // Returns the Singleton list unsorted, with no copy or cache made here.
                return Singleton.PanelTypes;
            }
            set
            {


            }
        }

        #endregion
   }
}
