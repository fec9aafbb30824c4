/*
 * Directions page model: parking text, a default map start address and a list of map addresses.
 */
using System.Collections.Generic;

namespace Jury.Web.Models
{
    public class DirectionsModel : BaseModel
    {
        public string HomeParkingInformation { get; set; }
        public string JurorMapAddressDefaultStart { get; set; }
        public List<string> JurorMapAddress { get; set; }
    }
}
