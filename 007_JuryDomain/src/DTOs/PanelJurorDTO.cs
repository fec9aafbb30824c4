/*
 * Converts panel juror records between the PanelJuror domain entity and this serializable shape,
 * and stores or reads that shape as XML text. GetDTOFromDomainEntity and GetDomainEntityFromDTO
 * copy the scalar fields one by one. They rebuild each nested questionnaire response as a new
 * object, so the two graphs share no list or element instance. ToXML hands the whole object to the
 * shared Serializer, and SaveToXML writes that text through a temporary file. LoadXML and
 * LoadXMLFromFile run the reverse through the same Serializer. A new property survives a round
 * trip to the entity only if both mapping methods copy it.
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
    public class PanelJurorDTO
    {
        #region Propiedades y Atributos

        /// <summary>
        /// Starting with an empty response list lets GetDTOFromDomainEntity append without a null
        /// check, and a DTO that is never filled still has an empty collection rather than null.
        /// </summary>
        public PanelJurorDTO()
        {
            this.QuestionnaireResponses = new List<QuestionnaireResponseDTO>();
        }
        
        public long Id
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable like the juror and status links below, so a record can lack any of them, and a
        /// null passes unchanged through both mappings.
        /// </summary>
        public Nullable<long> PanelId
        {
            get;
            set;
        }
        public Nullable<long> JurorId
        {
            get;
            set;
        }
        public Nullable<long> PanelJurorStatusId
        {
            get;
            set;
        }
        /// <summary>
        /// Unlike the modify fields, creator and creation date are not nullable: if never set they
        /// hold 0 and DateTime.MinValue, and those defaults are copied as they are in both
        /// directions.
        /// </summary>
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


        public Nullable<int> Seat
        {
            get;
            set;
        }

        /// <summary>
        /// The public setter allows null, after which GetDomainEntityFromDTO throws
        /// NullReferenceException at its foreach.
        /// </summary>
        public List<QuestionnaireResponseDTO> QuestionnaireResponses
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
        public static PanelJurorDTO GetDTOFromDomainEntity(PanelJuror item){
            // A null item throws NullReferenceException at the first property read, and
            // item.QuestionnaireResponses must be non-null for the loop below.
            PanelJurorDTO itemDto = new PanelJurorDTO();
            itemDto.Id = item.Id;
            itemDto.PanelId = item.PanelId;
            itemDto.JurorId = item.JurorId;
            itemDto.PanelJurorStatusId = item.PanelJurorStatusId;
            itemDto.CreateByUserId = item.CreateByUserId;
            itemDto.CreateDate = item.CreateDate;
            itemDto.ModifyByUserId = item.ModifyByUserId;
            itemDto.ModifyDate = item.ModifyDate;
            itemDto.Seat = item.Seat;
            // Each response becomes a new QuestionnaireResponseDTO, appended in the entity's
            // enumeration order. PanelJurorId is copied from the response rather than set from the
            // parent Id, so with parent Id 5 and a response holding 7 the DTO response still holds
            // 7.
            foreach (QuestionnaireResponse k in item.QuestionnaireResponses) {
                var DTOs = new QuestionnaireResponseDTO ();
                DTOs.Id = k.Id;
DTOs.QuestionnaireItemId = k.QuestionnaireItemId;
DTOs.Response = k.Response;
DTOs.CreateDate = k.CreateDate;
DTOs.CreateByUserId = k.CreateByUserId;
DTOs.ModifyByUserId = k.ModifyByUserId;
DTOs.ModifyDate = k.ModifyDate;
DTOs.PoolJurorId = k.PoolJurorId;
DTOs.PanelJurorId = k.PanelJurorId;
                itemDto.QuestionnaireResponses.Add (DTOs);
            }
            return itemDto;
        }

        /// <summary>
        /// Obtiene el DomainEntity a partir del DTO
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static PanelJuror GetDomainEntityFromDTO(PanelJurorDTO item){
            PanelJuror itemDomain = new PanelJuror();
            itemDomain.Id = item.Id;
            itemDomain.PanelId = item.PanelId;
            itemDomain.JurorId = item.JurorId;
            itemDomain.PanelJurorStatusId = item.PanelJurorStatusId;
            itemDomain.CreateByUserId = item.CreateByUserId;
            itemDomain.CreateDate = item.CreateDate;
            itemDomain.ModifyByUserId = item.ModifyByUserId;
            itemDomain.ModifyDate = item.ModifyDate;
            itemDomain.Seat = item.Seat;
            // This mirrors the loop above and appends to whatever collection the new PanelJuror
            // exposes, so that collection must be non-null right after construction.
            foreach (QuestionnaireResponseDTO k in item.QuestionnaireResponses) {
                var Domains = new QuestionnaireResponse ();
                Domains.Id = k.Id;
Domains.QuestionnaireItemId = k.QuestionnaireItemId;
Domains.Response = k.Response;
Domains.CreateDate = k.CreateDate;
Domains.CreateByUserId = k.CreateByUserId;
Domains.ModifyByUserId = k.ModifyByUserId;
Domains.ModifyDate = k.ModifyDate;
Domains.PoolJurorId = k.PoolJurorId;
Domains.PanelJurorId = k.PanelJurorId;
                itemDomain.QuestionnaireResponses.Add (Domains);
            }
            return itemDomain;
        }

        public string ToXML()
        {
            // The runtime type is passed rather than typeof(PanelJurorDTO), so an instance of a
            // derived class is serialized as that derived type.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        public void SaveToXML(string file) {
            var xmlText = this.ToXML();
            //Save atomic
            var file_tmp = Path.GetTempFileName ();
            // The text is written in full before the target is touched, so an exception in ToXML
            // or in this write leaves any existing file at the target unchanged.
            File.WriteAllText (file_tmp, xmlText);
            // A file already at the target is deleted first, as File.Move does not overwrite.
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
        public static PanelJurorDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<PanelJurorDTO>(xml);
        }

        /// <summary>
        /// Carga el contenido de un archivo con formato XML y retorna una instancia del objeto Serializado
        /// </summary>
        /// <param name="file">Ruta de la ubicación en disco externo desde donde se desea cargar el objeto serializado</param>
        /// <returns>Objeto deserializado</returns>
        public static PanelJurorDTO LoadXMLFromFile(string file)
        {
            // ReadAllText loads the whole file first, so a missing or unreadable path throws
            // before deserialization starts.
            return Serializer.DeserializeResponse<PanelJurorDTO>(File.ReadAllText(file));
        }
        #endregion
    }
}
