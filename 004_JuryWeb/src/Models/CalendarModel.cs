/*
 * Calendar page model with no fields beyond those of BaseModel.
 */
namespace Jury.Web.Models
{
    public class CalendarModel : BaseModel
	{
    }
}
