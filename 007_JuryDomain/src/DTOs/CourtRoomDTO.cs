/*
 * Carries one court room record between its domain entity and XML text or files, copying its eight
 * properties field by field in both directions. The XML methods serialize this object through
 * Serializer, write it to disk by way of a temp file, and read it back from text or from a file.
 */
using System;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.DTOs
{
    public class CourtRoomDTO
    {
        public CourtRoomDTO()
        {
        }

        public long Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Active is nullable, so null survives both conversions and stays distinct from false.
        /// </summary>
        public Nullable<bool> Active { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }

        /// <summary>
        /// A plain field copy; a null item throws NullReferenceException, and a property added to
        /// the class must also be added to GetDomainEntityFromDTO or it is dropped in one
        /// direction.
        /// </summary>
        public static CourtRoomDTO GetDTOFromDomainEntity(Domain.Entities.CourtRoom item)
        {
            CourtRoomDTO dto = new CourtRoomDTO();
            dto.Id = item.Id;
            dto.Code = item.Code;
            dto.Description = item.Description;
            dto.Active = item.Active;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            return dto;
        }

        public static Domain.Entities.CourtRoom GetDomainEntityFromDTO(CourtRoomDTO item)
        {
            Domain.Entities.CourtRoom entity = new Domain.Entities.CourtRoom();
            entity.Id = item.Id;
            entity.Code = item.Code;
            entity.Description = item.Description;
            entity.Active = item.Active;
            entity.CreateByUserId = item.CreateByUserId;
            entity.CreateDate = item.CreateDate;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            return entity;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }
        /// <summary>
        /// Writes the whole XML to a temp file first, then moves it. An existing target is replaced.
        /// </summary>
        public void SaveToXML(string file)
        {
            string ResultXML = ToXML();
            string tempfile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempfile, ResultXML);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempfile, file);
            System.IO.File.Delete(tempfile);
        }
        public static CourtRoomDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<CourtRoomDTO>(xml);
        }
        public static CourtRoomDTO LoadXMLFromFile(string file)
        {
            // The file is read whole with ReadAllText, which detects a byte order mark and
            // otherwise assumes UTF-8, the encoding WriteAllText uses in SaveToXML.
            return Serializer.DeserializeResponse<CourtRoomDTO>(System.IO.File.ReadAllText(file));
        }
    }
}
