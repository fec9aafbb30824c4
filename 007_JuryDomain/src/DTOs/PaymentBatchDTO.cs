/*
 * Converts payment batches, each carrying its payment checks, between the PaymentBatch domain
 * entity and this serializable shape, and stores or reads that shape as XML.
 * GetDTOFromDomainEntity copies the batch fields, then builds a new PaymentCheckDTO for every
 * check and copies each check field by hand. GetDomainEntityFromDTO runs the same copy in reverse
 * into new PaymentCheck entities. No value is computed, validated or reconciled along the way:
 * totals, dates and flags pass through unchanged. ToXML, SaveToXML, LoadXML and LoadXMLFromFile
 * serialize the batch through the shared Serializer.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

#endregion

namespace Jury.Domain.DTOs
{
    public class PaymentBatchDTO
    {
        #region Propiedades y Atributos

        /// <summary>
        /// The check list is empty from the start, so the mapping loop can append directly, and a
        /// batch with no checks maps to an empty list rather than null.
        /// </summary>
        public PaymentBatchDTO()
        {
            this.PaymentChecks = new List<PaymentCheckDTO>();
        }
        
        public long Id
        {
            get;
            set;
        }
        /// <summary>
        /// BatchDate and ApprovedDate are nullable, unlike CreateDate, so a batch can exist before
        /// it is dated or approved, and null passes through both mappings.
        /// </summary>
        public Nullable<System.DateTime> BatchDate
        {
            get;
            set;
        }
        public Nullable<long> PoolId
        {
            get;
            set;
        }
        /// <summary>
        /// Status is plain text here, and this class checks it against no set of allowed values.
        /// </summary>
        public String Status
        {
            get;
            set;
        }
        public long CreateByUserId
        {
            get;
            set;
        }
        public System.DateTime CreateDate
        {
            get;
            set;
        }
        public Nullable<long> ModifyByUserId
        {
            get;
            set;
        }
        public Nullable<DateTime> ModifyDate
        {
            get;
            set;
        }
        /// <summary>
        /// TotalAmount is copied as stored and not summed from PaymentChecks. Checks of 40 and 60
        /// with a stored TotalAmount of 90 therefore map across as 90, and changing a check's
        /// Amount on the DTO leaves this total as it was.
        /// </summary>
        public Nullable<decimal> TotalAmount
        {
            get;
            set;
        }
        public String Description
        {
            get;
            set;
        }
        public Nullable<long> PanelId
        {
            get;
            set;
        }
        /// <summary>
        /// PaymentType is an int carried unchanged; nothing in this class interprets or limits its
        /// values.
        /// </summary>
        public Nullable<int> PaymentType
        {
            get;
            set;
        }
        public Nullable<long> CloseOutId
        {
            get;
            set;
        }
        public Nullable<long> CashierID
        {
            get;
            set;
        }
        public string Location
        {
            get;
            set;
        }
        public Nullable<long> ApprovedById
        {
            get;
            set;
        }
        public Nullable<System.DateTime> ApprovedDate
        {
            get;
            set;
        }
        /// <summary>
        /// The batch has its own Unclaimedfunds flag and each check has one too; the mappings copy
        /// them independently and do not keep them in step.
        /// </summary>
        public Nullable<bool> Unclaimedfunds
        {
            get;
            set;
        }

        /// <summary>
        /// The public setter allows null, after which GetDomainEntityFromDTO throws
        /// NullReferenceException at its loop.
        /// </summary>
        public List<PaymentCheckDTO> PaymentChecks
        {
            get;
            set;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Obtiene el DTO a partir del DomainEntity
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static PaymentBatchDTO GetDTOFromDomainEntity(PaymentBatch item){
            // A null item throws NullReferenceException at the first property read, and
            // item.PaymentChecks must be non-null for the loop below.
            PaymentBatchDTO itemDto = new PaymentBatchDTO();
            itemDto.Id = item.Id;
            itemDto.BatchDate = item.BatchDate;
            itemDto.PoolId = item.PoolId;
            itemDto.Status = item.Status;
            itemDto.CreateByUserId = item.CreateByUserId;
            itemDto.CreateDate = item.CreateDate;
            itemDto.ModifyByUserId = item.ModifyByUserId;
            itemDto.ModifyDate = item.ModifyDate;
            itemDto.TotalAmount = item.TotalAmount;
            itemDto.Description = item.Description;
            itemDto.PanelId = item.PanelId;
            itemDto.PaymentType = item.PaymentType;
            itemDto.CloseOutId = item.CloseOutId;
            itemDto.CashierID = item.CashierID;
            itemDto.Location = item.Location;
            itemDto.ApprovedById = item.ApprovedById;
            itemDto.ApprovedDate = item.ApprovedDate;
            itemDto.Unclaimedfunds = item.Unclaimedfunds;
            // Each check becomes a fresh PaymentCheckDTO appended in the entity's enumeration
            // order, so the DTO list keeps the source's count and order. PaymentBatchId is copied
            // from the check rather than set from the batch Id: batch 12 holding a check with
            // PaymentBatchId 15 yields a DTO check that still points at 15.
            foreach (PaymentCheck k in item.PaymentChecks) {
                var DTOs = new PaymentCheckDTO ();
                DTOs.Id = k.Id;
DTOs.PaymentBatchId = k.PaymentBatchId;
DTOs.PoolJurorId = k.PoolJurorId;
DTOs.JurorId = k.JurorId;
DTOs.Amount = k.Amount;
DTOs.CalcLog = k.CalcLog;
DTOs.CheckNumber = k.CheckNumber;
DTOs.CreateByUserId = k.CreateByUserId;
DTOs.CreateDate = k.CreateDate;
DTOs.ModifyByUserId = k.ModifyByUserId;
DTOs.ModifyDate = k.ModifyDate;
// The day counts, their Paid counterparts and the amount parts further down (miles, service,
// parking, meals, lodging, misc fee) are each copied field for field. Nothing here adds them up or
// compares them with Amount.
DTOs.EmployeerTotalPaidDays = k.EmployeerTotalPaidDays;
DTOs.PoolFullDays = k.PoolFullDays;
DTOs.PoolFullAdjustedDays = k.PoolFullAdjustedDays;
DTOs.PoolPartialDays = k.PoolPartialDays;
DTOs.PoolPartialAdjustedDays = k.PoolPartialAdjustedDays;
DTOs.PanelFullDays = k.PanelFullDays;
DTOs.PanelFullAdjustedDays = k.PanelFullAdjustedDays;
DTOs.PanelPartialDays = k.PanelPartialDays;
DTOs.PanelPartialAdjustedDays = k.PanelPartialAdjustedDays;
DTOs.VoucherNumber = k.VoucherNumber;
DTOs.PoolFullDaysPaid = k.PoolFullDaysPaid;
DTOs.PoolFullAdjustedDaysPaid = k.PoolFullAdjustedDaysPaid;
DTOs.PoolPartialDaysPaid = k.PoolPartialDaysPaid;
DTOs.PoolPartialAdjustedDaysPaid = k.PoolPartialAdjustedDaysPaid;
DTOs.PanelFullDaysPaid = k.PanelFullDaysPaid;
DTOs.PanelFullAdjustedDaysPaid = k.PanelFullAdjustedDaysPaid;
DTOs.PanelPartialDaysPaid = k.PanelPartialDaysPaid;
DTOs.PanelPartialAdjustedDaysPaid = k.PanelPartialAdjustedDaysPaid;
DTOs.Miles = k.Miles;
DTOs.MilesAmount = k.MilesAmount;
DTOs.ServiceAmount = k.ServiceAmount;
DTOs.Parking = k.Parking;
DTOs.Meals = k.Meals;
DTOs.Lodging = k.Lodging;
DTOs.MiscFee = k.MiscFee;
DTOs.UVAmount = k.UVAmount;
// Void, reconcile and cleared details travel with the check unchanged, so a voided check stays in
// PaymentChecks and is still serialized.
DTOs.VoidDate = k.VoidDate;
DTOs.VoidByUserId = k.VoidByUserId;
DTOs.ExcludeFromCCOCReport = k.ExcludeFromCCOCReport;
DTOs.PaymentDate = k.PaymentDate;
DTOs.CheckPreFix = k.CheckPreFix;
DTOs.Cashed = k.Cashed;
DTOs.Unclaimedfunds = k.Unclaimedfunds;
DTOs.UCFCheckId = k.UCFCheckId;
DTOs.UVAttendanceCountCheck = k.UVAttendanceCountCheck;
DTOs.ReconcileDate = k.ReconcileDate;
DTOs.ClearedDate = k.ClearedDate;
DTOs.ReconciledByUserId = k.ReconciledByUserId;
DTOs.RefNumber = k.RefNumber;
// A property added to PaymentCheck must be copied here and in the reverse loop below, otherwise
// its value is silently dropped on a round trip.
DTOs.ProcessResult = k.ProcessResult;
                itemDto.PaymentChecks.Add (DTOs);
            }
            return itemDto;
        }

        /// <summary>
        /// Obtiene el DomainEntity a partir del DTO
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static PaymentBatch GetDomainEntityFromDTO(PaymentBatchDTO item){
            // This mirrors GetDTOFromDomainEntity. It needs item and item.PaymentChecks to be
            // non-null, and the new PaymentBatch must expose a non-null PaymentChecks collection
            // for the Add calls.
            PaymentBatch itemDomain = new PaymentBatch();
            itemDomain.Id = item.Id;
            itemDomain.BatchDate = item.BatchDate;
            itemDomain.PoolId = item.PoolId;
            itemDomain.Status = item.Status;
            itemDomain.CreateByUserId = item.CreateByUserId;
            itemDomain.CreateDate = item.CreateDate;
            itemDomain.ModifyByUserId = item.ModifyByUserId;
            itemDomain.ModifyDate = item.ModifyDate;
            itemDomain.TotalAmount = item.TotalAmount;
            itemDomain.Description = item.Description;
            itemDomain.PanelId = item.PanelId;
            itemDomain.PaymentType = item.PaymentType;
            itemDomain.CloseOutId = item.CloseOutId;
            itemDomain.CashierID = item.CashierID;
            itemDomain.Location = item.Location;
            itemDomain.ApprovedById = item.ApprovedById;
            itemDomain.ApprovedDate = item.ApprovedDate;
            itemDomain.Unclaimedfunds = item.Unclaimedfunds;
            // Each entity gets whatever Id the DTO held, including 0 for a check DTO whose Id was
            // never set.
            foreach (PaymentCheckDTO k in item.PaymentChecks) {
                var Domains = new PaymentCheck ();
                Domains.Id = k.Id;
Domains.PaymentBatchId = k.PaymentBatchId;
Domains.PoolJurorId = k.PoolJurorId;
Domains.JurorId = k.JurorId;
Domains.Amount = k.Amount;
Domains.CalcLog = k.CalcLog;
Domains.CheckNumber = k.CheckNumber;
Domains.CreateByUserId = k.CreateByUserId;
Domains.CreateDate = k.CreateDate;
Domains.ModifyByUserId = k.ModifyByUserId;
Domains.ModifyDate = k.ModifyDate;
Domains.EmployeerTotalPaidDays = k.EmployeerTotalPaidDays;
Domains.PoolFullDays = k.PoolFullDays;
Domains.PoolFullAdjustedDays = k.PoolFullAdjustedDays;
Domains.PoolPartialDays = k.PoolPartialDays;
Domains.PoolPartialAdjustedDays = k.PoolPartialAdjustedDays;
Domains.PanelFullDays = k.PanelFullDays;
Domains.PanelFullAdjustedDays = k.PanelFullAdjustedDays;
Domains.PanelPartialDays = k.PanelPartialDays;
Domains.PanelPartialAdjustedDays = k.PanelPartialAdjustedDays;
Domains.VoucherNumber = k.VoucherNumber;
Domains.PoolFullDaysPaid = k.PoolFullDaysPaid;
Domains.PoolFullAdjustedDaysPaid = k.PoolFullAdjustedDaysPaid;
Domains.PoolPartialDaysPaid = k.PoolPartialDaysPaid;
Domains.PoolPartialAdjustedDaysPaid = k.PoolPartialAdjustedDaysPaid;
Domains.PanelFullDaysPaid = k.PanelFullDaysPaid;
Domains.PanelFullAdjustedDaysPaid = k.PanelFullAdjustedDaysPaid;
Domains.PanelPartialDaysPaid = k.PanelPartialDaysPaid;
Domains.PanelPartialAdjustedDaysPaid = k.PanelPartialAdjustedDaysPaid;
Domains.Miles = k.Miles;
Domains.MilesAmount = k.MilesAmount;
Domains.ServiceAmount = k.ServiceAmount;
Domains.Parking = k.Parking;
Domains.Meals = k.Meals;
Domains.Lodging = k.Lodging;
Domains.MiscFee = k.MiscFee;
Domains.UVAmount = k.UVAmount;
Domains.VoidDate = k.VoidDate;
Domains.VoidByUserId = k.VoidByUserId;
Domains.ExcludeFromCCOCReport = k.ExcludeFromCCOCReport;
Domains.PaymentDate = k.PaymentDate;
Domains.CheckPreFix = k.CheckPreFix;
Domains.Cashed = k.Cashed;
Domains.Unclaimedfunds = k.Unclaimedfunds;
Domains.UCFCheckId = k.UCFCheckId;
Domains.UVAttendanceCountCheck = k.UVAttendanceCountCheck;
Domains.ReconcileDate = k.ReconcileDate;
Domains.ClearedDate = k.ClearedDate;
Domains.ReconciledByUserId = k.ReconciledByUserId;
Domains.RefNumber = k.RefNumber;
Domains.ProcessResult = k.ProcessResult;
                itemDomain.PaymentChecks.Add (Domains);
            }
            return itemDomain;
        }

        public string ToXML()
        {
            // The runtime type is passed, so an instance of a derived class is serialized as that
            // type.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// The XML is written to a temporary file first, then moved onto the target path; a file
        /// already there is deleted just before the move.
        /// </summary>
        public void SaveToXML(string file) {
            var xmlText = this.ToXML();
            //Save atomic
            var file_tmp = Path.GetTempFileName ();
            // The text is fully written to the temp file before the target is deleted, so a
            // failure in ToXML or in this write leaves any existing file at the target untouched.
            File.WriteAllText (file_tmp, xmlText);
            // Between this delete and the move that follows, no file exists at the target path.
            if (File.Exists (file)) File.Delete (file);
            // If the temp folder and the target are on different volumes, File.Move copies and
            // then deletes instead of renaming.
            File.Move (file_tmp, file);
            File.Delete (file_tmp);
        }

        /// <summary>
        /// Carga las propiedades y atributos de la clase desde un string XML
        /// </summary>
        /// <param name="xml">Texto XML a deserializar</param>
        /// <returns>Objeto deserializado</returns>
        public static PaymentBatchDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<PaymentBatchDTO>(xml);
        }

        /// <summary>
        /// Carga el contenido de un archivo con formato XML y retorna una instancia del objeto Serializado
        /// </summary>
        /// <param name="file">Ruta de la ubicación en disco externo desde donde se desea cargar el objeto serializado</param>
        /// <returns>Objeto deserializado</returns>
        public static PaymentBatchDTO LoadXMLFromFile(string file)
        {
            // ReadAllText reads the whole file into memory first, so a missing path throws
            // FileNotFoundException before any parsing.
            return Serializer.DeserializeResponse<PaymentBatchDTO>(File.ReadAllText(file));
        }
        #endregion
    }
}
