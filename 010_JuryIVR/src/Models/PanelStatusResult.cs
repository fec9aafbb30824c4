using System.Web;
using Jury.Domain.Entities;

/*

Used when we recommended a status for a panel.

*/


namespace JuryIVR.Models
{
    public class PanelStatusResult
    {
        /// <summary>
        /// The status suggested for a panel, with a message to go with it.
        /// </summary>
        public PanelReportingStatus Status { get; set; }
        public string Message { get; set; }
    }
}
