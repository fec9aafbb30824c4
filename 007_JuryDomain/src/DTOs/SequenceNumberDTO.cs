/*
 * Carries a SequenceNumber entity's data as plain properties, copying all eight fields in each
 * direction, and adds text and file serialization through the shared Serializer. A caller maps an
 * entity to this DTO, serializes it, and later loads it and maps it back to a new entity.
 */
using System;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.DTOs
{
    public partial class SequenceNumberDTO
    {
        public SequenceNumberDTO() { }

        public long Id { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// SeqNumber and BigSeq are separate nullable values. The mappers copy each on its own and
        /// never derive one from the other, so a null in either stays null.
        /// </summary>
        public Nullable<long> SeqNumber { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        public Nullable<decimal> BigSeq { get; set; }

        /// <summary>
        /// Builds a new DTO whose Code refers to the same string as the entity's, and no field is
        /// validated or converted.
        /// </summary>
        public static SequenceNumberDTO GetDTOFromDomainEntity(SequenceNumber item)
        {
            var result = new SequenceNumberDTO();
            result.Id = item.Id;
            result.Code = item.Code;
            result.SeqNumber = item.SeqNumber;
            result.CreateByUserId = item.CreateByUserId;
            result.CreateDate = item.CreateDate;
            result.ModifyByUserId = item.ModifyByUserId;
            result.ModifyDate = item.ModifyDate;
            result.BigSeq = item.BigSeq;
            return result;
        }

        public static SequenceNumber GetDomainEntityFromDTO(SequenceNumberDTO item)
        {
            var result = new SequenceNumber();

            result.Id = item.Id;
            result.Code = item.Code;
            result.SeqNumber = item.SeqNumber;
            result.CreateByUserId = item.CreateByUserId;
            result.CreateDate = item.CreateDate;
            result.ModifyByUserId = item.ModifyByUserId;
            result.ModifyDate = item.ModifyDate;
            result.BigSeq = item.BigSeq;
            return result;
        }

        public string ToXML()
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
        }
        public void SaveToXML(string file)
        {
            string s = ToXML();
            string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            // Deleting an existing target first lets File.Move succeed, since that call fails when
            // the destination already exists.
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }
        public static SequenceNumberDTO LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<SequenceNumberDTO>(xml);
        }
        /// <summary>
        /// ReadAllText throws when the file is missing, and otherwise its full contents go to the
        /// same deserializer that LoadXML uses.
        /// </summary>
        public static SequenceNumberDTO LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<SequenceNumberDTO>(System.IO.File.ReadAllText(file));
        }
    }
}
