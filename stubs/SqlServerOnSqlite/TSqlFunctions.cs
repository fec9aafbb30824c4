// Stand-in for SQL Server: the T-SQL built-in functions that the program's SQL calls, and the
// Entity Framework functions its queries use that System.Data.SQLite.EF6 leaves to the database,
// as SQLite functions. Dates are kept as text in the form System.Data.SQLite writes them.
using System;
using System.Data.SQLite;
using System.Globalization;

namespace SqlServerOnSqlite
{
    public static class TSqlFunctions
    {
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss.FFFFFFF";
        private static bool _registered;

        public static void Register()
        {
            if (_registered) return;
            _registered = true;
            SQLiteFunction.RegisterFunction(typeof(GetDate));
            SQLiteFunction.RegisterFunction(typeof(DateDiff));
            SQLiteFunction.RegisterFunction(typeof(TruncateTime));
        }

        internal static string Format(DateTime value)
        {
            return value.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        private static DateTime? ToDate(object value)
        {
            if (value == null || value is DBNull) return null;
            if (value is DateTime) return (DateTime)value;
            return DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        /// <summary>GETDATE(): the local date and time.</summary>
        [SQLiteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
        public class GetDate : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                return Format(DateTime.Now);
            }
        }

        /// <summary>TruncateTime(date), from DbFunctions.TruncateTime: the date at midnight.</summary>
        [SQLiteFunction(Name = "TruncateTime", Arguments = 1, FuncType = FunctionType.Scalar)]
        public class TruncateTime : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                var value = ToDate(args[0]);
                return value == null ? (object)DBNull.Value : Format(value.Value.Date);
            }
        }

        /// <summary>
        /// DATEDIFF(d, start, end): the number of day boundaries crossed from start to end. The
        /// stand-in's TSqlRewriter passes the datepart as text ('d').
        /// </summary>
        [SQLiteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
        public class DateDiff : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                var part = Convert.ToString(args[0], CultureInfo.InvariantCulture).ToLowerInvariant();
                var start = ToDate(args[1]);
                var end = ToDate(args[2]);
                if (start == null || end == null) return DBNull.Value;
                if (part != "d") throw new NotSupportedException("DATEDIFF datepart " + part);
                return (long)(end.Value.Date - start.Value.Date).TotalDays;
            }
        }
    }
}
