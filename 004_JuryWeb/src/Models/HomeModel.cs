/*
 * Adds no members of its own; everything comes from BaseModel.
 */
using System.Web;

namespace Jury.Web.Models
{
	public class HomeModel : BaseModel
	{
	}
}
