/*
 * Carries one fee and its disbursement lines between the domain entities and XML text or files,
 * and also serves as a bindable item through INotifyPropertyChanged. GetDTOFromDomainEntity and
 * GetDomainEntityFromDTO copy the fee's fields and then copy each disbursement inline, field by
 * field, rather than calling FeeDisbursementDTO's own converters. GetDomainEntityFromDTOWithGL
 * does the same as GetDomainEntityFromDTO but also converts each line's GL through GLNumberDTO
 * when one is set. FileSafeDescription and CodeAndDescription are computed from Code and
 * Description on every read, and Selected is the only member that raises change notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.DTOs
{
    public class FeeDTO : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised only by the Selected setter; every other property changes silently, so a bound
        /// view is not told about changes to them.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Derived from Code, not Description, replacing each of the nine printable characters
        /// Windows rejects in file names with an underscore; for Code "A/B:C" the result is
        /// "A_B_C". Code must be non-null, since Replace is called on it. Other characters,
        /// including spaces and dots, pass through unchanged.
        /// </summary>
        public string FileSafeDescription
        {
            get
            {
                string returnValue = Code;
                returnValue = returnValue.Replace("\\", "_");
                returnValue = returnValue.Replace("/", "_");
                returnValue = returnValue.Replace(":", "_");
                returnValue = returnValue.Replace("*", "_");
                returnValue = returnValue.Replace("?", "_");
                returnValue = returnValue.Replace("<", "_");
                returnValue = returnValue.Replace(">", "_");
                returnValue = returnValue.Replace("|", "_");
                returnValue = returnValue.Replace("\"", "_");
                return returnValue;
            }
        }
        public string CodeAndDescription
        {
            // String concatenation treats null as empty, so Code "JF" with a null Description
            // gives "JF - ", and both null give " - ".
            get { return Code + " - " + Description; }
        }

        private bool _selected;
        public bool Selected
        {
            get
            {
                return _selected;
            }
            // Fires on every assignment, even when the new value equals the old one, so a listener
            // sees one notification per set rather than per change.
            set
            {
                _selected = value;
                // The null test covers the case of no subscribers, where invoking the event would
                // throw NullReferenceException.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
                }
            }
        }

        /// <summary>
        /// Differs from GetDomainEntityFromDTO only in converting each line's GL through
        /// GLNumberDTO.GetDomainEntityFromDTO; the two fee and line copy blocks must be kept in
        /// step by hand. A line whose GL is null leaves the entity's GL untouched, while GLNumberId
        /// is copied in both cases.
        /// </summary>
        public static Entities.Fee GetDomainEntityFromDTOWithGL(FeeDTO item)
        {
            Entities.Fee entity = new Entities.Fee();
            entity.Id = item.Id;
            entity.Code = item.Code;
            entity.Description = item.Description;
            entity.FeeBasedOn = item.FeeBasedOn;
            entity.RoundToNearest = item.RoundToNearest;
            entity.CreateByUserId = item.CreateByUserId;
            entity.CreateDate = item.CreateDate;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            entity.CalcLog = item.CalcLog;
            entity.TotalAmount = item.TotalAmount;
            entity.DisburseAmount = item.DisburseAmount;
            entity.ReceiptAmount = item.ReceiptAmount;
            entity.ProgramControl = item.ProgramControl;
            entity.Sequence = item.Sequence;
            entity.AddWithNewCase = item.AddWithNewCase;
            entity.Active = item.Active;
            entity.Surplus = item.Surplus;
            entity.PaidOutofDeposit = item.PaidOutofDeposit;
            entity.NewCaseAmount = item.NewCaseAmount;
            entity.ReportCategory = item.ReportCategory;
            // Requires item.FeeDisbursements to be non-null and relies on the new Fee's
            // FeeDisbursements collection being ready to Add to.
            Entities.FeeDisbursement fdentity;
            foreach (FeeDisbursementDTO fdItem in item.FeeDisbursements)
            {
                fdentity = new Entities.FeeDisbursement();
                fdentity.Id = fdItem.Id;
                fdentity.FeeId = fdItem.FeeId;
                fdentity.GLNumberId = fdItem.GLNumberId;
                fdentity.StartDate = fdItem.StartDate;
                fdentity.EndDate = fdItem.EndDate;
                fdentity.CreateByUserId = fdItem.CreateByUserId;
                fdentity.CreateDate = fdItem.CreateDate;
                fdentity.ModifyByUserId = fdItem.ModifyByUserId;
                fdentity.ModifyDate = fdItem.ModifyDate;
                fdentity.VariableName = fdItem.VariableName;
                fdentity.BaseValue = fdItem.BaseValue;
                fdentity.DateVariable = fdItem.DateVariable;
                fdentity.FormulaFunction = fdItem.FormulaFunction;
                fdentity.CalcBasedOn = fdItem.CalcBasedOn;
                fdentity.VariableType = fdItem.VariableType;
                fdentity.CalculatedAmount = fdItem.CalculatedAmount;
                fdentity.OverridenAmount = fdItem.OverridenAmount;
                fdentity.Overriden = fdItem.Overriden;
                fdentity.MinAmount = fdItem.MinAmount;
                fdentity.MaxAmount = fdItem.MaxAmount;
                fdentity.AddToTotal = fdItem.AddToTotal;
                fdentity.Disburse = fdItem.Disburse;
                fdentity.ShowToUser = fdItem.ShowToUser;
                fdentity.DisplayOrder = fdItem.DisplayOrder;
                fdentity.CalculationDetail = fdItem.CalculationDetail;
                fdentity.ReportCategory = fdItem.ReportCategory;
                // Only a set GL is converted, so GLNumberDTO's converter is never called with
                // null.
                if (fdItem.GL != null)
                {
                    fdentity.GL = GLNumberDTO.GetDomainEntityFromDTO(fdItem.GL);
                }
                entity.FeeDisbursements.Add(fdentity);
            }
            return entity;
        }

        public FeeDTO()
        {
            // FeeDisbursements starts as an empty list so the conversions can iterate and Add
            // without a null check; the setter is public, so a null assigned later makes them
            // throw.
            FeeDisbursements = new List<FeeDisbursementDTO>();
        }

        public long Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string FeeBasedOn { get; set; }
        /// <summary>
        /// RoundToNearest, the amounts and the line fields are copied as stored; nothing in these
        /// DTOs rounds or totals them.
        /// </summary>
        public int RoundToNearest { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }
        public string CalcLog { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal DisburseAmount { get; set; }
        public decimal ReceiptAmount { get; set; }
        public string ProgramControl { get; set; }
        public Nullable<decimal> Sequence { get; set; }
        public Nullable<bool> AddWithNewCase { get; set; }
        public Nullable<bool> Active { get; set; }
        public Nullable<bool> Surplus { get; set; }
        public Nullable<bool> PaidOutofDeposit { get; set; }
        public Nullable<decimal> NewCaseAmount { get; set; }
        public string ReportCategory { get; set; }
        public List<FeeDisbursementDTO> FeeDisbursements { get; set; }

        /// <summary>
        /// Copies the fee fields, then builds one FeeDisbursementDTO per entity line in enumeration
        /// order. GL is not set on any line here, so DTOs produced this way have GL null, and a
        /// later GetDomainEntityFromDTOWithGL call converts no GL for them.
        /// </summary>
        public static FeeDTO GetDTOFromDomainEntity(Domain.Entities.Fee item)
        {
            FeeDTO dto = new FeeDTO();
            dto.Id = item.Id;
            dto.Code = item.Code;
            dto.Description = item.Description;
            dto.FeeBasedOn = item.FeeBasedOn;
            dto.RoundToNearest = item.RoundToNearest;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.CalcLog = item.CalcLog;
            dto.TotalAmount = item.TotalAmount;
            dto.DisburseAmount = item.DisburseAmount;
            dto.ReceiptAmount = item.ReceiptAmount;
            dto.ProgramControl = item.ProgramControl;
            dto.Sequence = item.Sequence;
            dto.AddWithNewCase = item.AddWithNewCase;
            dto.Active = item.Active;
            dto.Surplus = item.Surplus;
            dto.PaidOutofDeposit = item.PaidOutofDeposit;
            dto.NewCaseAmount = item.NewCaseAmount;
            dto.ReportCategory = item.ReportCategory;

            FeeDisbursementDTO dtoitem;
            foreach (Jury.Domain.Entities.FeeDisbursement fditem in item.FeeDisbursements)
            {
                // The same field list as FeeDisbursementDTO.GetDTOFromDomainEntity, written out
                // inline; a field added to the line type must be added in both places.
                dtoitem = new FeeDisbursementDTO();
                dtoitem.Id = fditem.Id;
                dtoitem.FeeId = fditem.FeeId;
                dtoitem.GLNumberId = fditem.GLNumberId;
                dtoitem.StartDate = fditem.StartDate;
                dtoitem.EndDate = fditem.EndDate;
                dtoitem.CreateByUserId = fditem.CreateByUserId;
                dtoitem.CreateDate = fditem.CreateDate;
                dtoitem.ModifyByUserId = fditem.ModifyByUserId;
                dtoitem.ModifyDate = fditem.ModifyDate;
                dtoitem.VariableName = fditem.VariableName;
                dtoitem.BaseValue = fditem.BaseValue;
                dtoitem.DateVariable = fditem.DateVariable;
                dtoitem.FormulaFunction = fditem.FormulaFunction;
                dtoitem.CalcBasedOn = fditem.CalcBasedOn;
                dtoitem.VariableType = fditem.VariableType;
                dtoitem.CalculatedAmount = fditem.CalculatedAmount;
                dtoitem.OverridenAmount = fditem.OverridenAmount;
                dtoitem.Overriden = fditem.Overriden;
                dtoitem.MinAmount = fditem.MinAmount;
                dtoitem.MaxAmount = fditem.MaxAmount;
                dtoitem.AddToTotal = fditem.AddToTotal;
                dtoitem.Disburse = fditem.Disburse;
                dtoitem.ShowToUser = fditem.ShowToUser;
                dtoitem.DisplayOrder = fditem.DisplayOrder;
                dtoitem.CalculationDetail = fditem.CalculationDetail;
                dtoitem.ReportCategory = fditem.ReportCategory;
                dto.FeeDisbursements.Add(dtoitem);
            }

            return dto;
        }

        /// <summary>
        /// Produces a fresh Fee and fresh lines on each call and does not set GL on any line, even
        /// when the DTO carries one; GetDomainEntityFromDTOWithGL is the variant that brings GL
        /// along.
        /// </summary>
        public static Domain.Entities.Fee GetDomainEntityFromDTO(FeeDTO item)
        {
            Domain.Entities.Fee entity = new Domain.Entities.Fee();
            entity.Id = item.Id;
            entity.Code = item.Code;
            entity.Description = item.Description;
            entity.FeeBasedOn = item.FeeBasedOn;
            entity.RoundToNearest = item.RoundToNearest;
            entity.CreateByUserId = item.CreateByUserId;
            entity.CreateDate = item.CreateDate;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            entity.CalcLog = item.CalcLog;
            entity.TotalAmount = item.TotalAmount;
            entity.DisburseAmount = item.DisburseAmount;
            entity.ReceiptAmount = item.ReceiptAmount;
            entity.ProgramControl = item.ProgramControl;
            entity.Sequence = item.Sequence;
            entity.AddWithNewCase = item.AddWithNewCase;
            entity.Active = item.Active;
            entity.Surplus = item.Surplus;
            entity.PaidOutofDeposit = item.PaidOutofDeposit;
            entity.NewCaseAmount = item.NewCaseAmount;
            entity.ReportCategory = item.ReportCategory;

            Domain.Entities.FeeDisbursement fdentity;
            foreach (FeeDisbursementDTO fditem in item.FeeDisbursements)
            {
                fdentity = new Domain.Entities.FeeDisbursement();
                fdentity.Id = fditem.Id;
                fdentity.FeeId = fditem.FeeId;
                fdentity.GLNumberId = fditem.GLNumberId;
                fdentity.StartDate = fditem.StartDate;
                fdentity.EndDate = fditem.EndDate;
                fdentity.CreateByUserId = fditem.CreateByUserId;
                fdentity.CreateDate = fditem.CreateDate;
                fdentity.ModifyByUserId = fditem.ModifyByUserId;
                fdentity.ModifyDate = fditem.ModifyDate;
                fdentity.VariableName = fditem.VariableName;
                fdentity.BaseValue = fditem.BaseValue;
                fdentity.DateVariable = fditem.DateVariable;
                fdentity.FormulaFunction = fditem.FormulaFunction;
                fdentity.CalcBasedOn = fditem.CalcBasedOn;
                fdentity.VariableType = fditem.VariableType;
                fdentity.CalculatedAmount = fditem.CalculatedAmount;
                fdentity.OverridenAmount = fditem.OverridenAmount;
                fdentity.Overriden = fditem.Overriden;
                fdentity.MinAmount = fditem.MinAmount;
                fdentity.MaxAmount = fditem.MaxAmount;
                fdentity.AddToTotal = fditem.AddToTotal;
                fdentity.Disburse = fditem.Disburse;
                fdentity.ShowToUser = fditem.ShowToUser;
                fdentity.DisplayOrder = fditem.DisplayOrder;
                fdentity.CalculationDetail = fditem.CalculationDetail;
                fdentity.ReportCategory = fditem.ReportCategory;

                // Lines are added in the order of item.FeeDisbursements; DisplayOrder is carried
                // over but not used to sort.
                entity.FeeDisbursements.Add(fdentity);
            }

            return entity;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }
        /// <summary>
        /// Whole XML goes to a temp file, then moves to the target. An existing target is replaced.
        /// </summary>
        public void SaveToXML(string file)
        {
            string ResultXML = ToXML();
            // GetTempFileName creates the zero-byte file at once and throws IOException when the
            // temp folder has no free unique names left.
            string tempfile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempfile, ResultXML);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempfile, file);
            System.IO.File.Delete(tempfile);
        }
        public static FeeDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<FeeDTO>(xml);
        }
        /// <summary>
        /// A missing file makes ReadAllText throw FileNotFoundException before Serializer is
        /// called.
        /// </summary>
        public static FeeDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<FeeDTO>(System.IO.File.ReadAllText(file));
        }
    }
}
