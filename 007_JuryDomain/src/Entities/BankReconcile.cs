/*
 * Turns bank files of cleared items into BankReconcile entries that can be matched against issued
 * payments. GetReconcileItems reads a comma-separated, record-typed file. FileLoader converts each
 * line into a typed record chosen by its leading code, and the method then walks those records in
 * file order. It tracks the latest group header and whether the latest account record is in the
 * wanted list, and emits one entry per positive transaction amount. GetReconcileItemsSimpleFile
 * instead parses fixed-width lines through the string constructor. Both methods take a
 * comma-separated account list in which an empty value keeps every account. The remaining
 * properties format the parsed values for display.
 */
using Jury.Infrastructure.CrossCutting.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jury.Domain.Entities
{
    public class BankReconcile
    {
        /// <summary>
        /// Reads the whole file into memory at once; errors from File.ReadAllLines propagate to the
        /// caller. Records must arrive in file order. A detail line takes its dates from the most
        /// recent group header, so a group header has to precede the details it covers.
        /// </summary>
        public static List<BankReconcile> GetReconcileItems(string file, string accountNumberList)
        {
            List<BankReconcile> reconcileItems = new List<BankReconcile>();

            BankReconcile reconcile;

            string[] lines = System.IO.File.ReadAllLines(file);

            FileLoader loader = new FileLoader(lines);

            FileHeader fileHeader = null;
            AccountIdentifierSummaryStatus identifier = null;
            GroupHeader groupHeader = null;
            TransactionDetail detail = null;
            ContinuationRecord continuation = null;
            AccountTrailer accountTrailer = null;
            GroupTrailer groupTrailer = null;
            FileTrailer fileTrailer = null;
            // The account match is computed per account record, and details are added only under a
            // listed account; an empty account list keeps every detail.
            string[] accountNumbers = accountNumberList.Split(',');
            // This starts false, so details that appear before any account record are kept only
            // when the account list is empty.
            bool foundAccountNumber = false;
            foreach (IFileRecord rec in loader.Records)
            {
                switch (rec.Type)
                {
                    case RecordType.FileHeader: fileHeader = rec as FileHeader; break;
                    case RecordType.GroupHeader: groupHeader = rec as GroupHeader; break;
                    case RecordType.AccountIdentifierSummaryStatus:
                        {
                            identifier = rec as AccountIdentifierSummaryStatus;
                            foundAccountNumber = false;
                            foreach (string s in accountNumbers)
                            {
                                // Both sides are trimmed and lower-cased, so " ABC12 " in the file
                                // matches "abc12" in the list.
                                if (identifier.CustomerAccountNumber.NullSafeTrimToLower() == s.NullSafeTrimToLower())
                                {
                                    foundAccountNumber = true;
                                    break;
                                }
                            }
                        }
                        break;
                    case RecordType.TransactionDetail:
                        {
                            detail = rec as TransactionDetail;
                            // Zero, negative or unparsable amounts are skipped because AmountValue
                            // returns 0 for text it cannot parse.
                            if (detail.AmountValue > 0 && (foundAccountNumber || accountNumberList.IsEmpty()))
                            {
                                reconcile = new BankReconcile();

                                reconcile.Amount = detail.AmountValue;
                                reconcile.CheckNumber = detail.CustomerReference.NullSafeTrim();
                                // The record carries no issue date, so both dates come from the
                                // group header's as-of timestamp.
                                reconcile.IssuedDate = groupHeader.AsOfDateTimeValue;
                                reconcile.ClearanceDate = groupHeader.AsOfDateTimeValue;
                                reconcileItems.Add(reconcile);
                            }
                        }
                        break;
                    case RecordType.ContinuationRecord: continuation = rec as ContinuationRecord; break;
                    case RecordType.AccountTrailer: accountTrailer = rec as AccountTrailer; break;
                    case RecordType.GroupTrailer: groupTrailer = rec as GroupTrailer; break;
                    case RecordType.FileTrailer: fileTrailer = rec as FileTrailer; break;
                }
            }


            return reconcileItems;
        }

        /// <summary>
        /// Each line becomes one entry through the fixed-width constructor, and every entry is
        /// stamped with reconcileUserId. Lines flagged as BadRecord are dropped. The rest are kept
        /// when the account list is empty or when their account matches a list entry after trimming
        /// and lower-casing on both sides.
        /// </summary>
        public static List<BankReconcile> GetReconcileItemsSimpleFile(string file, string accountNumberList, long reconcileUserId)
        {
            List<BankReconcile> reconcileItems = new List<BankReconcile>();

            BankReconcile reconcile;

            string[] lines = System.IO.File.ReadAllLines(file);

            string[] accountNumbers = accountNumberList.Split(',');
            bool foundAccountNumber = false;
            foreach (string line in lines)
            {
                reconcile = new BankReconcile(line);
                reconcile.ReconcileUserId = reconcileUserId;

                if (reconcile.BadRecord == false)
                {
                    if (accountNumberList.IsEmpty())
                    {
                        reconcileItems.Add(reconcile);
                    }
                    else
                    {
                        foreach (string num in accountNumbers)
                        {
                            // The loop breaks on the first match, so a duplicate number in the
                            // list cannot add the same line twice.
                            if (reconcile.AccountNumber.NullSafeTrimToLower() == num.NullSafeTrimToLower())
                            {
                                reconcileItems.Add(reconcile);
                                break;
                            }
                        }
                    }
                }
            }
            return reconcileItems;
        }

        public BankReconcile()
        {
        }
        /// <summary>
        /// Parses a fixed-width line. Characters 0–12 hold the account, 13–22 the check number,
        /// 23–32 the amount and 33–38 the clearance date; the slices keep any padding spaces. Lines
        /// shorter than 39 characters are flagged as BadRecord and their fields stay null.
        /// </summary>
        public BankReconcile(string line)
        {
            Line = line;

            if (line.Length >= 39)
            {
                AccountNumber = line.Substring(0, 13);
                CheckNumber = line.Substring(13, 10);
                AmountString = line.Substring(23, 10);
                ClearanceDateString = line.Substring(33, 6);

                decimal amnt = new decimal();
                // The amount has two implied decimal places. For example, "0000012345" parses to
                // 12345 and is divided by 100 to give 123.45. If parsing fails, the value stays 0.
                decimal.TryParse(AmountString, out amnt);

                Amount = amnt / 100;

                DateTime date;
                // The six date digits are read as month, day and two-digit year and joined with
                // slashes before parsing with the current culture. If parsing fails, ClearanceDate
                // becomes DateTime.MinValue.
                DateTime.TryParse(ClearanceDateString.Substring(0, 2) + "/" + ClearanceDateString.Substring(2, 2) + "/" + ClearanceDateString.Substring(4, 2), out date);

                ClearanceDate = date;

            }
            else
            {
                BadRecord = true;
            }

        }

        /// <summary>
        /// Display text for logging. It formats the amount as currency and both dates as
        /// MM/dd/yyyy.
        /// </summary>
        public override string ToString()
        {

            return "Check Number = " + CheckNumber + "  Amount = " + Amount.ToString("c") + "  IssuedDate = " + IssuedDate.ToString("MM/dd/yyyy") + "  ClearanceDate = " + ClearanceDate.ToString("MM/dd/yyyy");
        }


        public bool BadRecord { get; set; }

        public string Line { get; set; }

        public long PaymentBatchID { get; set; }

        public string VoucherNumber { get; set; }

        public string CheckNumber { get; set; }

        /// <summary>
        /// Keeps only the digits of the check number and drops leading zeros. For example,
        /// "A000123" becomes "123", and an all-zero number becomes an empty string. CheckNumber
        /// must not be null.
        /// </summary>
        public string CheckNumberLessPrefixAndLeadingZeros
        {
            get 
            {
                string stripped = new string(CheckNumber.Where(c => Char.IsDigit(c)).ToArray());

                return stripped.TrimStart('0');
            }
        }

        /// <summary>
        /// Collects every non-digit character, including padding spaces from fixed-width lines. For
        /// example, "A000123" gives "A".
        /// </summary>
        public string CheckPrefix
        {
            get
            {
                string stripped = new string(CheckNumber.Where(c => !Char.IsDigit(c)).ToArray());

                return stripped;
            }
        }

        public string AccountNumber { get; set; }

        public long ReconcileUserId { get; set; }

        public string ClearanceDateString { get; set; }

        public DateTime IssuedDate { get; set; }

        public DateTime ClearanceDate { get; set; }

        public decimal Amount { get; set; }

        public string AmountString { get; set; }

        /// <summary>
        /// One display row: the check number zero-padded on the left to 10 characters, the currency
        /// amount padded to 9, and the clearance date.
        /// </summary>
        public string ImportedValues
        {
            get 
            {
                return CheckNumber.PadLeft(10, '0') + " | " + Amount.ToString("c").PadLeft(9,' ') + " | " + ClearanceDate.ToString("MM/dd/yyyy");
            }
        }

        /// <summary>
        /// Extends ImportedValues with the payment batch ID padded to 10 characters, plus a marker
        /// when the item was already reconciled.
        /// </summary>
        public string ImportedValuesWithPaymentId
        {
            get
            {
                string tempPaidDate = "";
                if (PreviouslyReconcilled)
                {
                    tempPaidDate = " (Previously Reconciled)";
                }

                return CheckNumber.PadLeft(10, '0') + " | " + Amount.ToString("c").PadLeft(9, ' ') + " | " + ClearanceDate.ToString("MM/dd/yyyy")
                + "   | " + PaymentBatchID.ToString().PadLeft(10, ' ') + tempPaidDate;
            }
        }

        public bool Found { get; set; }

        public bool PreviouslyReconcilled { get; set; }

        /// <summary>
        /// Builds one typed record for each line whose trimmed Left(2) value is a known record
        /// code, keeping file order. Lines with any other code are silently skipped.
        /// </summary>
        public class FileLoader
        {
            public FileLoader(string[] lines)
            {
                Records = new List<IFileRecord>();

                foreach (string l in lines)
                {
                    switch (l.NullSafeTrim().Left(2))
                    {
                        case "01": Records.Add(new FileHeader(l)); break;
                        case "02": Records.Add(new GroupHeader(l)); break;
                        case "03": Records.Add(new AccountIdentifierSummaryStatus(l)); break;
                        case "16": Records.Add(new TransactionDetail(l)); break;
                        case "88": Records.Add(new ContinuationRecord(l)); break;
                        case "49": Records.Add(new AccountTrailer(l)); break;
                        case "98": Records.Add(new GroupTrailer(l)); break;
                        case "99": Records.Add(new FileTrailer(l)); break;
                    }
                }
            }

            public List<IFileRecord> Records { get; set; }

        }

        /// <summary>
        /// Each record class splits its line on commas and assigns fields by position. Its
        /// constructor therefore throws if the line has fewer fields than it reads, and it strips
        /// the slash that ends the record from the last field.
        /// </summary>
        public class FileHeader : IFileRecord
        {
            public override string ToString()
            {
                return Type.ToString() + " Line = " + Line;
            }

            public FileHeader(string line)
            {

                string[] items = line.Split(',');
                RecordCode = items[0];
                SenderID = items[1];
                ReceiverID = items[2];
                FileCreationDate = items[3];
                FileIdentificationNumber = items[4];
                PhysicalRecordLength = items[5];
                BlockSize = items[6];
                VersionNumber = items[7].Replace("/", "");
                Line = line;

            }

            public RecordType Type { get { return RecordType.FileHeader; } }

            public string Line { get; set; }

            public string RecordCode { get; set; }

            public string SenderID { get; set; }

            public string ReceiverID { get; set; }

            public string FileCreationDate { get; set; }

            public string FileIdentificationNumber { get; set; }

            public string PhysicalRecordLength { get; set; }

            public string BlockSize { get; set; }

            public string VersionNumber { get; set; }
        }

        public class GroupHeader : IFileRecord
        {
            public override string ToString()
            {
                return Type.ToString() + " Line = " + Line;
            }

            public GroupHeader(string line)
            {

                string[] items = line.Split(',');
                RecordCode = items[0];
                UltimateRecieverNotificaiton = items[1];
                OriginatorIdentiification = items[2];
                GroupStatus = items[3];
                AsOfDate = items[4];
                AsOfTime = items[5];
                CurrenceyCode = items[6];
                AsOfDateModifier = items[7].Replace("/", "");
                Line = line;

            }

            public RecordType Type { get { return RecordType.GroupHeader; } }

            public string Line { get; set; }

            public string RecordCode { get; set; }

            public string UltimateRecieverNotificaiton { get; set; }

            public string OriginatorIdentiification { get; set; }

            public string GroupStatus { get; set; }

            public string AsOfDate { get; set; }

            /// <summary>
            /// Rearranges the six-digit yyMMdd AsOfDate into MM/dd/yy and appends the four-digit
            /// HHmm AsOfTime as HH:mm, then parses the result. A value of the wrong length is left
            /// out of the string. When nothing parses, the result is DateTime.MinValue.
            /// </summary>
            public DateTime AsOfDateTimeValue
            {
                get 
                {
                    DateTime retVal;
                    string dateString = "";
                    if (AsOfDate.NullSafeTrim().Length == 6)
                    {
                        dateString = AsOfDate.Substring(2, 2) + "/" + AsOfDate.Substring(4, 2) + "/" + AsOfDate.Substring(0, 2); //Convert to DateTime
                    }
                    if (AsOfTime.NullSafeTrim().Length == 4)
                    {
                        dateString = dateString + " " + AsOfTime.Substring(0, 2) + ":" + AsOfTime.Substring(2, 2); 
                    }

                    DateTime.TryParse(dateString, out retVal);
                    return retVal;
                }
            }

            public string AsOfTime { get; set; }

            public string CurrenceyCode { get; set; }

            public string AsOfDateModifier { get; set; }
        }

        public class AccountIdentifierSummaryStatus : IFileRecord
        {
            public override string ToString()
            {
                return Type.ToString() + " Line = " + Line;
            }

            public AccountIdentifierSummaryStatus(string line)
            {

                string[] items = line.Split(',');
                RecordCode = items[0];
                CustomerAccountNumber = items[1];
                CurrenceyCode = items[2];
                TypeCode = items[3];
                Aomunt = items[4];
                ItemCount = items[5];
                FundsType = items[6].Replace("/", "");
                Line = line;

            }

            public RecordType Type { get { return RecordType.AccountIdentifierSummaryStatus; } }

            public string Line { get; set; }

            public string RecordCode { get; set; }

            public string CustomerAccountNumber { get; set; }

            public string CurrenceyCode { get; set; }

            public string TypeCode { get; set; }

            public string Aomunt { get; set; }

            public string ItemCount { get; set; }

            public string FundsType { get; set; }
        }

        public class TransactionDetail : IFileRecord
        {
            public override string ToString()
            {
                return Type.ToString() + " Amount = " + Amount + "  CustomerReference = " + CustomerReference + " Line =" + Line;
            }

            public TransactionDetail(string line)
            {

                string[] items = line.Split(',');
                RecordCode = items[0];
                TypeCode = items[1];
                Amount = items[2];
                FundsType = items[3];
                BankReference = items[4];
                CustomerReference = items[5].Replace("/", "");
                // The free-text field is optional, so Text stays null when the line has only six
                // fields.
                if (items.Length > 6)
                {
                    Text = items[6].Replace("/", "");
                }
                Line = line;

            }

            public RecordType Type { get { return RecordType.TransactionDetail; } }

            public string Line { get; set; }

            public string RecordCode { get; set; }

            public string TypeCode { get; set; }

            public string Amount { get; set; }

            /// <summary>
            /// Converts the amount text, which has two implied decimals, so "12345" gives 123.45.
            /// Text that cannot be parsed yields 0, and GetReconcileItems then skips that detail.
            /// </summary>
            public decimal AmountValue
            {
                get 
                {
                    decimal retVal = new decimal();
                    decimal.TryParse(Amount, out retVal);
                    if (retVal != 0)
                    {
                        retVal = retVal / 100;
                    }
                    return retVal;
                }
            }

            public string FundsType { get; set; }

            public string BankReference { get; set; }

            public string CustomerReference { get; set; }

            public string Text { get; set; }
        }

        public class ContinuationRecord : IFileRecord
        {
            public override string ToString()
            {
                return Type.ToString() + " Line = " + Line;
            }

            public ContinuationRecord(string line)
            {

                string[] items = line.Split(',');
                RecordCode = items[0];
                NextField = items[1].Replace("/", "");
                Line = line;
            }

            public RecordType Type { get { return RecordType.ContinuationRecord; } }

            public string Line { get; set; }

            public string RecordCode { get; set; }

            public string NextField { get; set; }

        }

        public class AccountTrailer : IFileRecord 
        {
            public override string ToString()
            {
                return Type.ToString() + " Line = " + Line;
            }

            public AccountTrailer(string line)
            {

                string[] items = line.Split(',');
                RecordCode = items[0];
                AccountControlTotal = items[0];
                NumberOfRecords = items[1].Replace("/", "");
                Line = line;

            }

            public RecordType Type { get { return RecordType.AccountTrailer; } }

            public string Line { get; set; }

            public string RecordCode { get; set; }

            public string AccountControlTotal { get; set; }

            public string NumberOfRecords { get; set; }
        }

        public class GroupTrailer : IFileRecord
        {
            public override string ToString()
            {
                return Type.ToString() + " Line = " + Line;
            }

            public GroupTrailer(string line)
            {

                string[] items = line.Split(',');
                RecordCode = items[0];
                GroupControlTotal = items[0];
                NumberOfAccounts = items[1];
                NumberOfRecords = items[1].Replace("/", "");
                Line = line;

            }

            public RecordType Type { get { return RecordType.GroupTrailer; } }

            public string Line { get; set; }

            public string RecordCode { get; set; }

            public string GroupControlTotal { get; set; }

            public string NumberOfAccounts { get; set; }

            public string NumberOfRecords { get; set; }
        }

        public class FileTrailer : IFileRecord
        {
            public override string ToString()
            {
                return Type.ToString() + " Line = " + Line;
            }

            public FileTrailer(string line)
            {

                string[] items = line.Split(',');
                RecordCode = items[0];
                FileControlTotal = items[0];
                NumberOfGroups = items[1];
                NumberOfRecords = items[1].Replace("/", "");
                Line = line;

            }

            public RecordType Type { get { return RecordType.FileTrailer; } }

            public string Line { get; set; }

            public string RecordCode { get; set; }

            public string FileControlTotal { get; set; }

            public string NumberOfGroups { get; set; }

            public string NumberOfRecords { get; set; }
        }


        /// <summary>
        /// The common shape that lets FileLoader hold mixed record classes in one list and lets
        /// GetReconcileItems switch on Type.
        /// </summary>
        public interface IFileRecord
        {
            string RecordCode { get; set; }

            RecordType Type { get;}

            string Line { get; set; }
        }

        /// <summary>
        /// One value per record class; each class's Type property returns its own fixed value.
        /// </summary>
        public enum RecordType
        {
            FileHeader = 0,
            GroupHeader = 1,
            AccountIdentifierSummaryStatus = 2,
            TransactionDetail = 3,
            ContinuationRecord = 4,
            AccountTrailer = 5,
            GroupTrailer = 6,
            FileTrailer = 7,
        }
    }
}
