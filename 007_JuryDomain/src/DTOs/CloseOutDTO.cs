/*
 * Carries one cashier close-out record between its domain entity and XML text or files.
 * GetDTOFromDomainEntity and GetDomainEntityFromDTO copy the same twenty-five properties field by
 * field in opposite directions, so a record converted one way and back holds the same values.
 * ToXML hands the object to Serializer, SaveToXML writes that text to disk by way of a temp file,
 * and LoadXML and LoadXMLFromFile rebuild an instance through the same Serializer. No state is
 * shared between calls; each method works only on its argument or on this.
 */
using System;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.DTOs
{
    public class CloseOutDTO
    {
        public CloseOutDTO()
        {
        }

        public long Id { get; set; }
        /// <summary>
        /// The Nullable members keep null distinct from zero or false, and both conversions pass
        /// null through unchanged.
        /// </summary>
        public Nullable<Int64> CashierUserId { get; set; }
        public Nullable<DateTime> CloseoutDate { get; set; }
        public Nullable<Int32> CloseoutSequence { get; set; }
        public Nullable<decimal> StartingCash { get; set; }
        public Nullable<decimal> EndingCash { get; set; }
        public Nullable<decimal> TotalCash { get; set; }
        public Nullable<decimal> SystemCash { get; set; }
        public Nullable<decimal> CashOverShort { get; set; }
        public Nullable<Int32> CheckCount { get; set; }
        public Nullable<decimal> TotalChecks { get; set; }
        public Nullable<decimal> SystemChecks { get; set; }
        public Nullable<decimal> ChecksOverShort { get; set; }
        public Nullable<bool> CashierReconciled { get; set; }
        public Nullable<DateTime> CashierReconciledDate { get; set; }
        public string CashierComments { get; set; }
        public Nullable<Int64> SupervisorUserId { get; set; }
        public Nullable<bool> SupervisorReconciled { get; set; }
        public Nullable<DateTime> SupervisorReconciledDate { get; set; }
        public string SupervisorComments { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }
        public string Location { get; set; }

        /// <summary>
        /// Copies each property one to one and recomputes nothing, so CashOverShort and
        /// ChecksOverShort arrive exactly as stored on the entity. A null item throws
        /// NullReferenceException at the first read. A property added to the class must be added
        /// here and in GetDomainEntityFromDTO, or it is lost in one direction.
        /// </summary>
        public static CloseOutDTO GetDTOFromDomainEntity(Domain.Entities.CloseOut item)
        {
            CloseOutDTO dto = new CloseOutDTO();
            dto.Id = item.Id;
            dto.CashierUserId = item.CashierUserId;
            dto.CloseoutDate = item.CloseoutDate;
            dto.CloseoutSequence = item.CloseoutSequence;
            dto.StartingCash = item.StartingCash;
            dto.EndingCash = item.EndingCash;
            dto.TotalCash = item.TotalCash;
            dto.SystemCash = item.SystemCash;
            dto.CashOverShort = item.CashOverShort;
            dto.CheckCount = item.CheckCount;
            dto.TotalChecks = item.TotalChecks;
            dto.SystemChecks = item.SystemChecks;
            dto.ChecksOverShort = item.ChecksOverShort;
            dto.CashierReconciled = item.CashierReconciled;
            dto.CashierReconciledDate = item.CashierReconciledDate;
            dto.CashierComments = item.CashierComments;
            dto.SupervisorUserId = item.SupervisorUserId;
            dto.SupervisorReconciled = item.SupervisorReconciled;
            dto.SupervisorReconciledDate = item.SupervisorReconciledDate;
            dto.SupervisorComments = item.SupervisorComments;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.Location = item.Location;
            return dto;
        }

        /// <summary>
        /// Builds a new entity on every call rather than updating an existing one, so the result
        /// shares nothing with any earlier entity object except copied values. A null item throws
        /// NullReferenceException.
        /// </summary>
        public static Domain.Entities.CloseOut GetDomainEntityFromDTO(CloseOutDTO item)
        {
            Domain.Entities.CloseOut entity = new Domain.Entities.CloseOut();
            entity.Id = item.Id;
            entity.CashierUserId = item.CashierUserId;
            entity.CloseoutDate = item.CloseoutDate;
            entity.CloseoutSequence = item.CloseoutSequence;
            entity.StartingCash = item.StartingCash;
            entity.EndingCash = item.EndingCash;
            entity.TotalCash = item.TotalCash;
            entity.SystemCash = item.SystemCash;
            entity.CashOverShort = item.CashOverShort;
            entity.CheckCount = item.CheckCount;
            entity.TotalChecks = item.TotalChecks;
            entity.SystemChecks = item.SystemChecks;
            entity.ChecksOverShort = item.ChecksOverShort;
            entity.CashierReconciled = item.CashierReconciled;
            entity.CashierReconciledDate = item.CashierReconciledDate;
            entity.CashierComments = item.CashierComments;
            entity.SupervisorUserId = item.SupervisorUserId;
            entity.SupervisorReconciled = item.SupervisorReconciled;
            entity.SupervisorReconciledDate = item.SupervisorReconciledDate;
            entity.SupervisorComments = item.SupervisorComments;
            entity.CreateByUserId = item.CreateByUserId;
            entity.CreateDate = item.CreateDate;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            entity.Location = item.Location;
            return entity;
        }
        /// <summary>
        /// Passes GetType(), the runtime type, rather than a fixed typeof, so the type given to
        /// Serializer follows the actual object.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }
        /// <summary>
        /// The XML is written in full to a temp file before it takes the target name. An existing
        /// target is replaced.
        /// </summary>
        public void SaveToXML(string file)
        {
            string ResultXML = ToXML();
            // GetTempFileName creates an empty, uniquely named file in the temp folder and returns
            // its path, so the write below fills a file that already exists.
            string tempfile = System.IO.Path.GetTempFileName();
            // WriteAllText writes UTF-8 without a byte order mark and replaces the empty temp
            // file's contents in full.
            System.IO.File.WriteAllText(tempfile, ResultXML);
            // On .NET Framework, File.Move has no overwrite option and throws IOException if the
            // target path already exists, so an existing target is deleted first.
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            // When the temp folder and the target lie on different volumes, File.Move copies the
            // file and then deletes the source instead of renaming it.
            System.IO.File.Move(tempfile, file);
            System.IO.File.Delete(tempfile);
        }
        public static CloseOutDTO LoadXML(string xml)
        {
            // Whatever Serializer returns is passed straight back; this method adds no check of
            // its own for empty or malformed text.
            return Serializer.DeserializeResponse<CloseOutDTO>(xml);
        }
        public static CloseOutDTO LoadXMLFromFile(string file)
        {
            // ReadAllText loads the whole file and detects its encoding from a byte order mark,
            // otherwise assuming UTF-8, which matches what SaveToXML writes.
            return Serializer.DeserializeResponse<CloseOutDTO>(System.IO.File.ReadAllText(file));
        }
    }
}
