/*
 * Runs a report's stored SQL text after writing each report parameter's value straight into the
 * text, then returns the first result table with image bytes loaded from files named in its rows.
 * A parameter that is required or has a value is inserted as a literal. Any other parameter has
 * its comparison widened with "OR 1=1". The SQL is lowercased as parameters are substituted, and
 * the helper search routines match a placeholder only when the character after it cannot continue
 * an identifier. Init supplies the user id that replaces @systemloggedinuserid; until it is
 * called, that value is 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.DBContext;

namespace Jury.Infrastructure.Repositories
{
    public class ReportRunnerRepository : IReportRunnerRepository
    {
        private IDBContext _dbContext;
        private long _loggedinUserId;

        public ReportRunnerRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }


        public IUnitofWork UnitofWork
        {
            get { return _dbContext; }
        }



        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

        public DataTable GetReportDataTable(Report report)
        {
            string strSQLWithParams = report.ReportText.NullSafeTrim();
            // Blank or missing report text gives null, not an empty table.
            if (strSQLWithParams.IsEmpty()) return null;
            var dataTable = new DataTable();

            foreach (var parameter in report.ReportParameters)
            {
                // A required parameter is substituted even when it has no value.
                if (parameter.Required.GetValueOrDefault() || parameter.HasValue)
                {
                    ////10-11-2017 : Added this condition to support , delimted values for param value.
                    if (parameter.Parameter.NullSafeTrimToLower() == "jurorid" && parameter.ParamValue.NullSafeTrim().Contains(","))
                    {
                        // Keeps only the parts that parse as long, so "12, 7,abc" becomes "12,7";
                        // if no part parses, the list is empty and the SQL reads " IN ()".
                        var jurorIds = string.Join(",", parameter.ParamValue.Split(',').Select(v => v.Trim())
                            .Where(v => { long n; return long.TryParse(v, out n); }));
                        // The three calls cover zero, one and two spaces between "=" and the
                        // placeholder, so "j.id = @jurorid" becomes "j.id IN (12,7)". Whole
                        // matching stops "@jurorid" from matching inside "@jurorids".
                        strSQLWithParams = ReplaceWhole(strSQLWithParams.ToLower(), "=@" + parameter.Parameter.ToLower(),
                            " IN (" + jurorIds + ")");
                        strSQLWithParams = ReplaceWhole(strSQLWithParams.ToLower(), "= @" + parameter.Parameter.ToLower(),
                            " IN (" + jurorIds + ")");
                        strSQLWithParams = ReplaceWhole(strSQLWithParams.ToLower(), "=  @" + parameter.Parameter.ToLower(),
                            " IN (" + jurorIds + ")");
                    }

                    // Any occurrences left after the IN rewrite, for example inside quotes, are
                    // filled by ReplaceParameterValue.
                    strSQLWithParams = ReplaceParameterValue(strSQLWithParams.ToLower(),
                        "@" + parameter.Parameter.ToLower(), parameter.ParamValue);
                }
                else
                {
                    // An unset parameter inside quotes: "city = '@city'" becomes "city =
                    // '<default>' or 1=1 or '1'=''". The placeholder's own closing quote ends the
                    // added '1'=' comparison.
                    string searchValue = "'@" + parameter.Parameter.ToLower();
                    int idx = IndexOfWhole(strSQLWithParams.ToLower(), searchValue);
                    while (idx > -1)
                    {
                        strSQLWithParams = strSQLWithParams.ToLower().Left(idx) + "'" +
                                           parameter.GetDefaultEmptyValue() + "' or 1=1 or '1'='" +
                                           strSQLWithParams.ToLower().Substring(idx + searchValue.Length);
                        // The text was lowercased by the previous assignment, so this search needs
                        // no ToLower.
                        idx = IndexOfWhole(strSQLWithParams, searchValue);
                    }

                    searchValue = "@" + parameter.Parameter.ToLower();
                    idx = IndexOfWhole(strSQLWithParams.ToLower(), searchValue);
                    bool isClosing = false;
                    // The check needs ten characters before the placeholder for Substring, so a
                    // placeholder in the first eleven characters is never treated as sitting after
                    // "(". Only the first whole occurrence decides the branch for every
                    // occurrence.
                    if (idx > 10)
                    {
                        isClosing = strSQLWithParams.Substring(idx - 10, 10).Trim().Right(1) == "(";
                    }

                    // After an opening parenthesis, "in (@ids)" becomes "in (<default>) OR 1=1 ".
                    // Only zero, one or two spaces before ")" are matched.
                    if (isClosing)
                    {
                        strSQLWithParams = strSQLWithParams.ToLower().Replace("@" + parameter.Parameter.ToLower() + ")",
                            parameter.GetDefaultEmptyValue() + ") OR 1=1 ");
                        strSQLWithParams = strSQLWithParams.ToLower().Replace("@" + parameter.Parameter.ToLower() + " )",
                            parameter.GetDefaultEmptyValue() + ") OR 1=1 ");
                        strSQLWithParams = strSQLWithParams.ToLower().Replace("@" + parameter.Parameter.ToLower() + "  )",
                            parameter.GetDefaultEmptyValue() + ") OR 1=1 ");
                    }
                    else
                    {
                        // Elsewhere, "x = @p and" becomes "x = <default> OR 1=1  and".
                        strSQLWithParams = ReplaceWhole(strSQLWithParams.ToLower(), "@" + parameter.Parameter.ToLower(),
                            parameter.GetDefaultEmptyValue() + " OR 1=1 ");
                    }
                }
            }

            // This runs after all report parameters are handled and uses a plain Replace, so it
            // also changes any longer identifier that starts with this name.
            strSQLWithParams = strSQLWithParams.ToLower().Replace("@systemloggedinuserid",
                _loggedinUserId.ToString());

            // The condition uses the alias j, so the report SQL must name the juror table j for
            // this filter to work.
            if (report.FilterReportByJurorID > 0)
            {
                strSQLWithParams = AddJurorFilter(strSQLWithParams,
                    "where j.Id = " + report.FilterReportByJurorID + " AND ");
            }

            var connection = _dbContext.DataBase.Connection;
            // The context's shared connection is opened if needed and is not closed here.
            if (connection.State != ConnectionState.Open) connection.Open();
            var command = connection.CreateCommand();
            command.CommandText = strSQLWithParams;
            // Timeout in seconds.
            command.CommandTimeout = 360;
            var dataSet = new DataSet();

            using (var reader = command.ExecuteReader()) dataSet.Load(reader, LoadOption.OverwriteChanges, "results");

            // Tables[0] is the first result set loaded under the name "results"; it replaces the
            // empty table created above.
            dataTable = dataSet.Tables[0];
            SetImageBlobsInDataSet(dataTable);

            return dataTable;
        }

        private static string ReplaceParameterValue(string sql, string placeholder, string value)
        {
            var literal = (value ?? string.Empty).Replace("'", "''");
            var result = new StringBuilder();
            int start = 0;
            int quoteCount = 0;
            int idx;
            while ((idx = sql.IndexOf(placeholder, start, StringComparison.Ordinal)) > -1)
            {
                for (int i = start; i < idx; i++)
                {
                    if (sql[i] == '\'') quoteCount++;
                }

                int end = idx + placeholder.Length;
                // A placeholder at the very end of the text counts as whole.
                bool isWhole = end >= sql.Length || !IsIdentifierChar(sql[end]);
                result.Append(sql, start, idx - start);
                result.Append(!isWhole ? placeholder : quoteCount % 2 == 1 ? literal : FormatUnquotedValue(value));
                start = end;
            }

            result.Append(sql, start, sql.Length - start);
            return result.ToString();
        }

        private static bool IsIdentifierChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }

        /// <summary>
        /// Only the character after a match is checked; the character before it is not.
        /// </summary>
        private static int IndexOfWhole(string sql, string placeholder, int start = 0)
        {
            int idx = sql.IndexOf(placeholder, start, StringComparison.Ordinal);
            while (idx > -1 && idx + placeholder.Length < sql.Length && IsIdentifierChar(sql[idx + placeholder.Length]))
                idx = sql.IndexOf(placeholder, idx + 1, StringComparison.Ordinal);
            return idx;
        }

        private static string ReplaceWhole(string sql, string placeholder, string replacement)
        {
            // The search resumes after the inserted text, so a replacement that contains the
            // placeholder is not matched again.
            for (int idx = IndexOfWhole(sql, placeholder); idx > -1; idx = IndexOfWhole(sql, placeholder, idx + replacement.Length))
                sql = sql.Substring(0, idx) + replacement + sql.Substring(idx + placeholder.Length);
            return sql;
        }

        /// <summary>
        /// Quotes and parenthesis depth are tracked so that only a whole-word "where" at the top
        /// level, outside literals, is replaced. "where x=1" becomes "where j.Id = 5 AND  x=1". The
        /// match is ordinal, so it relies on the SQL having been lowercased.
        /// </summary>
        private static string AddJurorFilter(string sql, string condition)
        {
            var result = new StringBuilder();
            bool found = false;
            int depth = 0;
            bool inQuote = false;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'') inQuote = !inQuote;
                else if (!inQuote && c == '(') depth++;
                else if (!inQuote && c == ')') depth--;
                else if (!inQuote && depth == 0 && string.CompareOrdinal(sql, i, "where", 0, 5) == 0
                         && (i == 0 || !IsIdentifierChar(sql[i - 1]))
                         && (i + 5 >= sql.Length || !IsIdentifierChar(sql[i + 5])))
                {
                    result.Append(condition);
                    found = true;
                    // Together with the loop's increment this skips all five letters of "where".
                    i += 4;
                    continue;
                }

                result.Append(c);
            }

            // With no WHERE at the top level the juror's alias lies in a subquery, so every WHERE
            // takes the filter as before.
            return found ? result.ToString() : sql.Replace("where", condition);
        }

        /// <summary>
        /// Each comma-separated part must parse as a decimal under invariant culture. "3, -2" gives
        /// "3,(-2)", with negatives wrapped so they cannot merge with a preceding operator. If any
        /// part fails, including an empty value, the whole value is quoted instead, so "" becomes
        /// "''".
        /// </summary>
        private static string FormatUnquotedValue(string value)
        {
            var numbers = new List<string>();
            foreach (var part in (value ?? string.Empty).Split(','))
            {
                decimal number;
                if (!decimal.TryParse(part,
                        NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite |
                        NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint,
                        CultureInfo.InvariantCulture, out number))
                {
                    return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
                }

                var text = part.Trim();
                numbers.Add(text.StartsWith("-") ? "(" + text + ")" : text);
            }

            return string.Join(",", numbers);
        }

        /// <summary>
        /// Nothing happens unless the table has both an image_path and an image_stream column.
        /// </summary>
        public static void SetImageBlobsInDataSet(DataTable dt)
        {
            if (dt == null) return;
            var imgPathCol = dt.Columns["image_path"];
            if (imgPathCol == null) return;
            var imageColumn = dt.Columns["image_stream"];
            if (imageColumn == null) return;

            foreach (DataRow dr in dt.Rows)
                LoadImage(dr, "image_stream", Convert.ToString(dr["image_path"]));
        }

        /// <summary>
        /// A blank path or a missing file leaves the field unchanged, and any exception while
        /// reading is swallowed, so one bad file does not stop the report.
        /// </summary>
        public static void LoadImage(DataRow objDataRow, string sImageField, string sFilePath)
        {
            if (sFilePath == null || sFilePath.Trim() == string.Empty) return;
            try
            {
                if (File.Exists(sFilePath))
                    objDataRow[sImageField] = File.ReadAllBytes(sFilePath);
            }
            catch (Exception)
            {
            }
        }
    }
}
