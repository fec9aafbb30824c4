using System;
using System.Xml.Linq;

namespace Jury.Infrastructure.CrossCutting.Utilities.FastMember
{
    /// <summary>
    /// Writes an entity's values for an Audit row (OldValue / NewValue): a root element named
    /// after the table with one child element per stored value, read back field by field by the
    /// audit view.
    /// </summary>
    public static class FastSerialize
    {
        /// <summary>
        /// Every public read/write member of a plain value type is written, a null one as an
        /// empty element, so the old and the new record of one table always carry the same
        /// fields. Navigation properties, collections and the DBSynch copy are left out.
        /// </summary>
        public static string SerializeObject(this object entity, string name, global::FastMember.TypeAccessor accessor)
        {
            var root = new XElement(name);
            foreach (var member in accessor.GetMembers())
            {
                if (!member.CanRead || !member.CanWrite || !IsValue(member.Type)) continue;
                root.Add(new XElement(member.Name, accessor[entity, member.Name]));
            }
            return root.ToString(SaveOptions.DisableFormatting);
        }

        private static bool IsValue(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid);
        }
    }
}
