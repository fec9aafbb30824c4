/*
 * Excusal page model that adds a flag requiring an email address.
 */
using Jury.Domain.Entities;

namespace Jury.Web.Models
{
    public class ExcusalModel : BaseModel
    {
        public bool WebRequireEmailAddress { get; set; }
    }
}
