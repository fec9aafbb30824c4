/*
 * Carries one fee disbursement line, with an optional GL number, between its domain entity and XML
 * text or files. The two converters copy the same twenty-six scalar fields in opposite directions
 * and leave GL out, so GL is carried only when a caller sets it and
 * FeeDTO.GetDomainEntityFromDTOWithGL converts it. The XML methods follow the same serialize,
 * temp-file write and load pattern as the other DTOs.
 */
using System;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.DTOs
{
    public class FeeDisbursementDTO
    {
        /// <summary>
        /// Starts null; neither converter in this class reads or writes it, so only
        /// FeeDTO.GetDomainEntityFromDTOWithGL carries it to an entity.
        /// </summary>
        public GLNumberDTO GL { get; set; }
        public FeeDisbursementDTO()
        {
        }

        public long Id { get; set; }
        public Nullable<long> FeeId { get; set; }
        public Nullable<long> GLNumberId { get; set; }
        /// <summary>
        /// StartDate, EndDate and DateVariable are non-nullable, so an unset one is
        /// DateTime.MinValue, and that value is copied to the entity as is.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }
        public string VariableName { get; set; }
        public decimal BaseValue { get; set; }
        public DateTime DateVariable { get; set; }
        public string FormulaFunction { get; set; }
        public string CalcBasedOn { get; set; }
        public int VariableType { get; set; }
        public decimal CalculatedAmount { get; set; }
        /// <summary>
        /// OverridenAmount and Overriden are copied as separate fields; nothing here chooses
        /// between CalculatedAmount and OverridenAmount.
        /// </summary>
        public decimal OverridenAmount { get; set; }
        public bool Overriden { get; set; }
        /// <summary>
        /// MinAmount and MaxAmount are only copied; no clamping of CalculatedAmount happens in this
        /// class.
        /// </summary>
        public decimal MinAmount { get; set; }
        public decimal MaxAmount { get; set; }
        public bool AddToTotal { get; set; }
        public bool Disburse { get; set; }
        public bool ShowToUser { get; set; }
        public int DisplayOrder { get; set; }
        public string CalculationDetail { get; set; }
        public string ReportCategory { get; set; }

        /// <summary>
        /// Copies every field except GL; the same list is written out inline in
        /// FeeDTO.GetDTOFromDomainEntity, so a new field needs adding in both. A null item throws
        /// NullReferenceException.
        /// </summary>
        public static FeeDisbursementDTO GetDTOFromDomainEntity(Domain.Entities.FeeDisbursement item)
        {
            FeeDisbursementDTO dto = new FeeDisbursementDTO();
            dto.Id = item.Id;
            dto.FeeId = item.FeeId;
            dto.GLNumberId = item.GLNumberId;
            dto.StartDate = item.StartDate;
            dto.EndDate = item.EndDate;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.VariableName = item.VariableName;
            dto.BaseValue = item.BaseValue;
            dto.DateVariable = item.DateVariable;
            dto.FormulaFunction = item.FormulaFunction;
            dto.CalcBasedOn = item.CalcBasedOn;
            dto.VariableType = item.VariableType;
            dto.CalculatedAmount = item.CalculatedAmount;
            dto.OverridenAmount = item.OverridenAmount;
            dto.Overriden = item.Overriden;
            dto.MinAmount = item.MinAmount;
            dto.MaxAmount = item.MaxAmount;
            dto.AddToTotal = item.AddToTotal;
            dto.Disburse = item.Disburse;
            dto.ShowToUser = item.ShowToUser;
            dto.DisplayOrder = item.DisplayOrder;
            dto.CalculationDetail = item.CalculationDetail;
            dto.ReportCategory = item.ReportCategory;

            return dto;
        }

        /// <summary>
        /// Returns a new entity on each call, without GL; FeeId and GLNumberId are copied as ids,
        /// so a null FeeId stays null on the entity.
        /// </summary>
        public static Domain.Entities.FeeDisbursement GetDomainEntityFromDTO(FeeDisbursementDTO item)
        {
            Domain.Entities.FeeDisbursement entity = new Domain.Entities.FeeDisbursement();
            entity.Id = item.Id;
            entity.FeeId = item.FeeId;
            entity.GLNumberId = item.GLNumberId;
            entity.StartDate = item.StartDate;
            entity.EndDate = item.EndDate;
            entity.CreateByUserId = item.CreateByUserId;
            entity.CreateDate = item.CreateDate;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            entity.VariableName = item.VariableName;
            entity.BaseValue = item.BaseValue;
            entity.DateVariable = item.DateVariable;
            entity.FormulaFunction = item.FormulaFunction;
            entity.CalcBasedOn = item.CalcBasedOn;
            entity.VariableType = item.VariableType;
            entity.CalculatedAmount = item.CalculatedAmount;
            entity.OverridenAmount = item.OverridenAmount;
            entity.Overriden = item.Overriden;
            entity.MinAmount = item.MinAmount;
            entity.MaxAmount = item.MaxAmount;
            entity.AddToTotal = item.AddToTotal;
            entity.Disburse = item.Disburse;
            entity.ShowToUser = item.ShowToUser;
            entity.DisplayOrder = item.DisplayOrder;
            entity.CalculationDetail = item.CalculationDetail;
            entity.ReportCategory = item.ReportCategory;

            return entity;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }
        /// <summary>
        /// The XML goes to a temp file first and is then moved to the target, replacing an existing
        /// file.
        /// </summary>
        public void SaveToXML(string file)
        {
            string ResultXML = ToXML();
            // GetTempFileName creates the empty file before returning, so two saves running at
            // once get distinct temp paths.
            string tempfile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempfile, ResultXML);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempfile, file);
            System.IO.File.Delete(tempfile);
        }
        public static FeeDisbursementDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<FeeDisbursementDTO>(xml);
        }
        public static FeeDisbursementDTO LoadXMLFromFile(string file)
        {
            // ReadAllText loads the whole file, detecting a byte order mark and otherwise assuming
            // UTF-8, which matches what SaveToXML wrote.
            return Serializer.DeserializeResponse<FeeDisbursementDTO>(System.IO.File.ReadAllText(file));
        }
    }
}
