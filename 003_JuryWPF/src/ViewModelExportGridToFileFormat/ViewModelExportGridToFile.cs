/*
 * Exports a Telerik grid to Excel, HTML or pipe-delimited CSV in the temp folder and then opens or
 * hands off the result. Each export first gets fresh numbered file names from GetOutFileName,
 * which builds them from the shared static search name and counter. Narrow visible columns are
 * hidden for the length of the write and shown again afterwards. The CSV path also writes a
 * column-width file and folds each record onto one line. NormalizedFile separately rebuilds the
 * records of a pipe file from its first line's delimiter count.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using Jury.Domain.Entities;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace ViewModelExportGridToFileFormat
{
    public class ViewModelExportGridToFile
    {
        /// <summary>
        /// Shared static state read by GetOutFileName and put into every export file name, so set
        /// it before exporting.
        /// </summary>
        public static string _LastSearchTypeForExportName;
        /// <summary>
        /// Advanced before every name attempt and not reset in this class, so successive exports in
        /// one run get increasing numbers.
        /// </summary>
        public static int _LastSearchTypeCounter;

        #region Export EXCEL
        /// <summary>
        /// Writes a new .xlsx with headers, column footers and group footers, hiding narrow columns
        /// only while writing, then opens the file.
        /// </summary>
        public static void ExportToExcel(GridViewDataControl gv)
        {
            GridViewDocumentExportOptions gridViewDocumentExportOptions = new GridViewDocumentExportOptions();
            gridViewDocumentExportOptions.ShowColumnFooters = true;
            gridViewDocumentExportOptions.ShowColumnHeaders = true;
            gridViewDocumentExportOptions.ShowGroupFooters = true;

            string dataFileName; string columnWidthFileName;
            GetOutFileName("xlsx", out dataFileName, out columnWidthFileName);

            List<GridViewColumn> columnsHidden = HideColumns(gv);

            using (Stream stream = File.Create(dataFileName))
                gv.ExportToXlsx(stream, gridViewDocumentExportOptions);

            RestoreHiddenColumns(columnsHidden);
            Showfile("", dataFileName);
        }
        #endregion

        #region Export HTML
        /// <summary>
        /// Same sequence as the Excel export, but through the generic Export call with the HTML
        /// format.
        /// </summary>
        public static void ExportToHTML(GridViewDataControl gv)
        {
            GridViewExportOptions gridViewExportOptions = new GridViewExportOptions();
            gridViewExportOptions.Format = ExportFormat.Html;
            gridViewExportOptions.ShowColumnHeaders = true;
            gridViewExportOptions.ShowColumnFooters = true;
            gridViewExportOptions.ShowGroupFooters = true;

            string dataFileName; string columnWidthFileName;
            GetOutFileName("html", out dataFileName, out columnWidthFileName);

            List<GridViewColumn> columnsHidden = HideColumns(gv);

            using (Stream stream = File.Create(dataFileName))
                gv.Export(stream, gridViewExportOptions);

            RestoreHiddenColumns(columnsHidden);
            Showfile("", dataFileName);
        }
        #endregion

        #region Export Comma Delimited Text CSV
        /// <summary>
        /// Exports to pipe-delimited CSV and routes the result by flags. With callExcel it converts
        /// the file to commas and opens it. Otherwise, with Email, it converts, renames the copy to
        /// fileName.csv in the same folder and returns that path. Otherwise it starts the helper
        /// executable with the data and width files. Every path except Email returns an empty
        /// string.
        /// </summary>
        public static string ExportToCSV(GridViewDataControl gv, bool callExcel, bool Email = false, string fileName = "", Report report = null)
        {
            GridViewCsvExportOptions gridViewCsvExportOptions = new GridViewCsvExportOptions();
            gridViewCsvExportOptions.Format = Telerik.Windows.Controls.ExportFormat.Csv;
            gridViewCsvExportOptions.ShowColumnFooters = false;
            gridViewCsvExportOptions.ShowColumnHeaders = true;
            gridViewCsvExportOptions.ShowGroupFooters = false;
            // A pipe separates columns and a marker string ends rows, so that real line breaks
            // inside cell text can be told apart from record ends in the folding step below.
            gridViewCsvExportOptions.ColumnDelimiter = "|";
            gridViewCsvExportOptions.RowDelimiter = "!!!NEWROW^^^";

            RemoveLineBreaks(gv);

            string dataFileName; string columnWidthFileName;
            GetOutFileName("csv", out dataFileName, out columnWidthFileName);

            // Stays empty when callExcel is set, so all columns, narrow ones included, are
            // exported and the restore below does nothing.
            List<GridViewColumn> columnsHidden = new List<GridViewColumn>();
            if (!callExcel)
            {
                columnsHidden = HideColumns(gv);
            }

            // Written while narrow columns are hidden, so it lists the same columns as the data
            // file.
            File.WriteAllText(columnWidthFileName, GetColumnsWidths(gv, gridViewCsvExportOptions));

            string tDataHoldFile;
            using (Stream stream = File.Create(dataFileName))
                gv.Export(stream, gridViewCsvExportOptions);

            //Put all data in one row
            tDataHoldFile = File.ReadAllText(dataFileName);
            // Every real line break is dropped, then each row marker becomes CRLF: for example
            // "a|b\nc!!!NEWROW^^^d|e" becomes the two lines "a|bc" and "d|e".
            tDataHoldFile = tDataHoldFile.Replace("\r\n", string.Empty).Replace("\n", string.Empty).Replace("\r", string.Empty);
            tDataHoldFile = tDataHoldFile.Replace("!!!NEWROW^^^", "\r\n");
            File.WriteAllText(dataFileName, tDataHoldFile);

            RestoreHiddenColumns(columnsHidden);

            if (!callExcel)
            {
                string CDFile; string EMailFileName;
                if (Email)
                {
                    CDFile = CopyAndConvertPipeDelimitedFileToCommaDelimited(dataFileName);
                    EMailFileName = Path.GetDirectoryName(CDFile);
                    if (!EMailFileName.EndsWith("\\"))
                    {
                        EMailFileName += "\\";
                    }
                    EMailFileName += fileName + ".csv";
                    // File.Move throws when the destination exists, so an earlier export with the
                    // same name is deleted first.
                    if (File.Exists(EMailFileName))
                    {
                        File.Delete(EMailFileName);
                    }
                    File.Move(CDFile, EMailFileName);
                    return EMailFileName;
                }
                else
                {
                    string tWhichExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FENRIZA_CsvToGrid.exe");
                    // The format string has no format items, so it comes back unchanged, and any
                    // space would become an underscore so that it stays a single argument token.
                    string ReportName = string.Format("TaxSmart", new object[0]).Replace(" ", "_");
                    // Arguments are joined with spaces; the file paths are quoted, since the temp
                    // folder can contain spaces.
                    Process.Start(tWhichExe, ReportName + " \"" + dataFileName + "\" \"" + columnWidthFileName + "\"");
                }
            }
            else
            {
                // Opens a comma-delimited copy, leaving the pipe-delimited file in the temp
                // folder.
                string dataFileNameCommaDelimited = CopyAndConvertPipeDelimitedFileToCommaDelimited(dataFileName);
                Process.Start(dataFileNameCommaDelimited);
            }
            return "";
        }

        /// <summary>
        /// Writes a copy with every pipe outside double quotes turned into a comma and returns its
        /// path. The copy's name is the input path with its extension replaced by "_CD.csv", so the
        /// input path must contain a dot. For example a|"b|c"|d becomes a,"b|c",d.
        /// </summary>
        public static string CopyAndConvertPipeDelimitedFileToCommaDelimited(string inFilePathAndName)
        {
            string resultingFile = string.Format("{0}_CD.csv", inFilePathAndName.Substring(0, inFilePathAndName.LastIndexOf(".")));
            DeleteFileWithCatch(resultingFile);
            int tInt = 0;
            // If an earlier copy could not be deleted, for instance because it is still open,
            // numbered names _CD_1.csv, _CD_2.csv and so on are tried until one is free.
            while (File.Exists(resultingFile))
            {
                resultingFile = string.Format("{0}_CD_{1}.csv", inFilePathAndName.Substring(0, inFilePathAndName.LastIndexOf(".")), ++tInt);
                DeleteFileWithCatch(resultingFile);
            }

            string tFileData = string.Empty;
            // A missing input gives an empty output file instead of an exception.
            if (File.Exists(inFilePathAndName))
            {
                tFileData = File.ReadAllText(inFilePathAndName);
            }

            string searchString = tFileData;
            bool inQuotes = false;
            StringBuilder sb = new StringBuilder();
            foreach (char c in searchString)
            {
                if (c == '\"')
                {
                    inQuotes = !inQuotes;
                }

                if (!inQuotes && c == '|')
                {
                    sb.Append(",");
                }
                else
                {
                    sb.Append(c);
                }
            }

            File.WriteAllText(resultingFile, sb.ToString());
            return resultingFile;
        }

        /// <summary>
        /// Returns false only when the existence check or the delete throws; a file that is already
        /// absent counts as success.
        /// </summary>
        public static bool DeleteFileWithCatch(string fileName)
        {
            bool success = true;
            try
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }
        #endregion

        //Show the file with its default program or with useProgram when one is given
        private static void Showfile(string useProgram, string pathAndFileName)
        {
            if (File.Exists(pathAndFileName))
            {
                if (useProgram != "")
                {
                    Process.Start(useProgram, pathAndFileName);
                }
                else
                {
                    ProcessStartInfo tpsi = new ProcessStartInfo(pathAndFileName);
                    Process pfile = new Process();
                    pfile.StartInfo = tpsi;
                    pfile.Start();
                }
            }
        }

        //Bring back hidden columns
        static void RestoreHiddenColumns(List<GridViewColumn> columnsHidden)
        {
            foreach (GridViewColumn gvc in columnsHidden)
            {
                gvc.IsVisible = true;
            }
        }

        //if the column display width is less than 30 pixels do not include it in the export
        static List<GridViewColumn> HideColumns(GridViewDataControl gv)
        {
            List<GridViewColumn> columnsHidden = new List<GridViewColumn>();
            foreach (GridViewColumn gvc in gv.Columns)
            {
                // Only visible columns are recorded, so RestoreHiddenColumns does not show a
                // column that was hidden before the export.
                if (gvc.ActualWidth < 30 && gvc.IsVisible == true)
                {
                    columnsHidden.Add(gvc);
                    gvc.IsVisible = false;
                }
            }
            return columnsHidden;
        }

        //All the column widths will be in one line.  This must be passed into the utility program.
        static string GetColumnsWidths(GridViewDataControl gv, GridViewCsvExportOptions tGridViewCsvExportOptions)
        {
            StringBuilder sb = new StringBuilder();
            foreach (GridViewColumn gvc in gv.Columns)
            {
                if (gvc.IsVisible)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(",");
                    }
                    // Each entry is the header, the CSV column delimiter and the actual width. For
                    // headers Name at 120 and Amount at 80, the result is "Name|120,Amount|80". A
                    // null header gives an empty name.
                    sb.Append(gvc.Header?.ToString() + tGridViewCsvExportOptions.ColumnDelimiter + gvc.ActualWidth.ToString());
                }
            }
            return sb.ToString();
        }

        //Return a usable output file name for export
        static void GetOutFileName(string fileType, out string rtnDataFile, out string rtnColumCountFile)
        {
            rtnDataFile = rtnColumCountFile = string.Empty;

            //Find a file that either does not exist or there is not another instance of the file open.
            string tSearch = _LastSearchTypeForExportName.NullSafeTrim();
            // Each attempt takes the next counter value. If deleting an old file throws, for
            // instance because another program holds it open, both names are cleared and the loop
            // tries the next number.
            do
            {
                ++_LastSearchTypeCounter;
                // With search name "Tax Search" and the counter at 4 before this call, the names
                // become "LM_TaxSearch_5.xlsx" and "LM_TaxSearch_5_ColumnWidths.csv" once spaces
                // are removed.
                rtnDataFile = string.Format("LM_{0}_{1}.{2}", tSearch, _LastSearchTypeCounter, fileType).Replace(" ", string.Empty);
                rtnColumCountFile = string.Format("LM_{0}_{1}_ColumnWidths.csv", tSearch, _LastSearchTypeCounter, fileType).Replace(" ", string.Empty);

                // Only spaces in the file names become underscores; the temp path is kept as it is.
                rtnDataFile = Path.Combine(System.IO.Path.GetTempPath(), rtnDataFile.Replace(" ", "_"));
                rtnColumCountFile = Path.Combine(System.IO.Path.GetTempPath(), rtnColumCountFile.Replace(" ", "_"));
                try
                {
                    if (File.Exists(rtnDataFile))
                    {
                        File.Delete(rtnDataFile);
                    }
                    if (File.Exists(rtnColumCountFile))
                    {
                        File.Delete(rtnColumCountFile);
                    }
                }
                catch (Exception)
                {
                    rtnDataFile = rtnColumCountFile = string.Empty;
                }
            }
            while (rtnDataFile == string.Empty);
        }

        private static void RemoveLineBreaks(GridViewDataControl gv)
        {
            IEnumerable<GridViewRow> rows = gv.ChildrenOfType<GridViewRow>();
            foreach (var row in rows)
            {
                if (row is GridViewNewRow)
                {
                    continue;
                }

                foreach (var cell in ((GridViewRowItem)(row)).Cells)
                {
                }
            }

            int items = 0;
            for (int i = 0; i < gv.Items.Count - 1; i++)
            {
                DependencyObject container = gv.ItemContainerGenerator.ContainerFromIndex(i);
                if (container != null)
                {
                    items++;
                }
            }
        }

        /// <summary>
        /// Rebuilds one record per line from a pipe file whose records may be split by line breaks.
        /// The result goes to a file in the same folder with "NM" added to its name, for example
        /// data.csv becomes dataNM.csv, and that path is returned.
        /// </summary>
        public static string NormalizedFile(string csvFile)
        {
            int TotalDelimitedColumns_Zero_To_N = 0;
            string[] tSplit = null;
            string[] lines = File.ReadAllLines(csvFile);
            foreach (string rowText in lines)
            {
                // Only the first line is read: its pipe count sets how many delimiters close a
                // record, and the loop breaks right after it.
                tSplit = rowText.Split('|');
                if (TotalDelimitedColumns_Zero_To_N == 0)
                {
                    TotalDelimitedColumns_Zero_To_N = tSplit.Count() - 1;
                    break;
                }
            }

            string rightColumn = "";
            int currentColumn = 0;
            string AllOutFileText = "";
            // The whole file as one character stream, with line breaks and "<br />" tags removed.
            char[] textToProcess = File.ReadAllText(csvFile).RemoveLineBreaks().ToCharArray();

            for (int i = 0; i < textToProcess.Length; i++)
            {
                char c = textToProcess[i];
                rightColumn += c;
                if (c == '|') { currentColumn++; }
                // After the last expected delimiter, characters are taken until two double quotes
                // have been read, so the final field must be quoted. A "|" and a newline then
                // close the record. With first line "a"|"b"|"c" (two pipes), the text
                // "a"|"b"|"c""d"... yields the line "a"|"b"|"c"|.
                if (currentColumn == TotalDelimitedColumns_Zero_To_N)
                {
                    currentColumn = 0;
                    for (int j = 0; j < 2; j++)
                    {
                        i++;
                        c = textToProcess[i];
                        rightColumn += c;
                        if (c != '"') { j--; }
                    }
                    rightColumn += "|";
                    rightColumn += Environment.NewLine;
                    AllOutFileText += rightColumn;
                    rightColumn = "";
                }
            }
            // Characters after the last completed record are not written.
            string tOutFileName = Path.GetFileNameWithoutExtension(csvFile);
            string retOutPut = csvFile.Replace(tOutFileName, tOutFileName + "NM");
            if (File.Exists(retOutPut)) { File.Delete(retOutPut); }
            File.WriteAllText(retOutPut, AllOutFileText);
            return retOutPut;
        }
    }
}
