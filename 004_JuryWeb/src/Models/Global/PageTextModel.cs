/*
 * Holds configurable tab and text labels for the site and looks up a tab's display text by number.
 * Top-level tabs sit on TabItems, and the Home and Excusal tabs carry their own child tab sets in
 * Children. The indexers map a number or enum value to the property with the same name by
 * reflection and return that TabItem's Text.
 */
using Jury.Domain.Entities;
using System.Web;

namespace Jury.Web.Models.Global
{
    /// <summary>
    /// used to define what tabs the application should display.
    /// </summary>
    public class TabItem
    {
        public string Text { get; set; }
        public string Setting { get; set; }
        public int Order { get; set; }
        public string Parent { get; set; }
        public bool ShowChildren { get; set; }
        public IChildTabItems Children { get; set; }
    }

    public class TabItems
    {
        public TabItem Home { get; set; }
        public TabItem Excusal { get; set; }
        public TabItem Login { get; set; }
        public TabItem Reporting { get; set; }
        public TabItem Questionnaire { get; set; }
        public TabItem Attendance { get; set; }
        public TabItem Subscription { get; set; }
        public TabItem Calendar { get; set; }

        /// <summary>
        /// Numbers are split into ranges: 100 and above are read as ExcusalTab, 50 to 99 as
        /// HomeTab, and anything lower as Tab. For example, 55 is cast to HomeTab and looked up
        /// under Home.Children.
        /// </summary>
        public string this[int tab]
        {
            get
            {
                if (tab >= 100) return this[(ExcusalTab)tab];

                if (tab >= 50) return this[(HomeTab)tab];

                return this[(Tab)tab];
            }
        }

        public string this[Tab tab]
        {
            // The enum member's name must match a property name here. If none matches, GetProperty
            // returns null and the call throws. A matching property left null yields null text.
            get { return (typeof(TabItems).GetProperty(tab.ToString()).GetValue(this) as TabItem)?.Text; }
        }

        public string this[HomeTab tab]
        {
            // Reflection reads from Home.Children, which must be a HomeTabItems instance for the
            // HomeTabItems property to apply.
            get { return (typeof(HomeTabItems).GetProperty(tab.ToString()).GetValue(Home.Children) as TabItem)?.Text; }
        }

        public string this[ExcusalTab tab]
        {
            get { return (typeof(ExcusalTabItems).GetProperty(tab.ToString()).GetValue(Excusal.Children) as TabItem)?.Text; }
        }
    }

    public class HomeTabItems : IChildTabItems
    {
        public TabItem HomeHome { get; set; }
        public TabItem Directions { get; set; }
        public TabItem FAQ { get; set; }
        public TabItem Feedback { get; set; }
    }

    public class ExcusalTabItems : IChildTabItems
    {
        public TabItem ExcusalStatus { get; set; }
        public TabItem ExcusalRequest { get; set; }
    }

    public class TextItems
    {
        public TextItem WebJurorNumberLabel { get; set; }
    }

    public class TextItem
    {
        public string Setting { get; set; }
        public string Text { get; set; }
    }
}
