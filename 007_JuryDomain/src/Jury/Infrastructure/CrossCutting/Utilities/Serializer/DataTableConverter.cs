using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Jury.Infrastructure.CrossCutting.Utilities.Serializer
{
    /// <summary>
    /// Carries a report's DataTable as bytes (across the service boundary and into the report
    /// renderers). The table keeps its columns, types and rows; it need not be named. A null
    /// table gives null bytes and null or empty bytes give a null table.
    /// </summary>
    public static class DataTableConverter
    {
        public static byte[] ConvertDataTableToByteArray(DataTable table)
        {
            if (table == null) return null;
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, table);
                return stream.ToArray();
            }
        }

        public static DataTable ConvertByteArrayToDataTable(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0) return null;
            using (var stream = new MemoryStream(bytes))
            {
                return (DataTable)new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
