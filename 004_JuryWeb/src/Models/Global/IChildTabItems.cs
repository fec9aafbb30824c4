namespace Jury.Web.Models.Global
{
    /// <summary>
    /// The sub-tabs of a tab (HomeTabItems, ExcusalTabItems), held in TabItem.Children.
    /// </summary>
    public interface IChildTabItems
    {
    }
}
