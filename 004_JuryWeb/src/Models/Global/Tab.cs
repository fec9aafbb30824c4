/*
 * Tab identifiers used in authorization checks. Main tabs, home sub-tabs and excusal sub-tabs use
 * separate number ranges, so their int values never collide.
 */
namespace Jury.Web.Models.Global
{
    public enum Tab
    {
        None = 0,
        Home = 1,
        Excusal = 2,
        Login = 3,
        Reporting = 4,
        Questionnaire = 5,
        Attendance = 6,
        Subscription = 7,
        Calendar = 8
    }

    public enum HomeTab
    {
        HomeHome = 50,
        Directions = 51,
        FAQ = 52,        
        Feedback = 53
    }

    public enum ExcusalTab
    {
        ExcusalStatus = 100,
        ExcusalRequest = 101
    }
}
