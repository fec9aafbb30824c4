using System;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Marks the RightConstants members that the juror web site hands out as claims.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class WebRightAttribute : Attribute
    {
    }
}
