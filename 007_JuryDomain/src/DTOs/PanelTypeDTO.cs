#region

using System;
using System.IO;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

#endregion

namespace Jury.Domain.DTOs
{
    /// <summary>
    /// Carries one panel type lookup row, including the questionnaire linked to it by default.
    /// </summary>
    public class PanelTypeDTO
    {
        #region Propiedades y Atributos
        
        /// <summary>
        /// There are no collections to initialise.
        /// </summary>
        public PanelTypeDTO()
        {

        }
        
        public long Id
        {
            get;
            set;
        }
        public String Description
        {
            get;
            set;
        }
        public String ProgramControl
        {
            get;
            set;
        }
        public Nullable<bool> Active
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
        /// Null means no default questionnaire. The spelling of the name matches the entity
        /// property it is copied to and from.
        /// </summary>
        public Nullable<long> DefaultQuestionaireId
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
        public static PanelTypeDTO GetDTOFromDomainEntity(PanelType item){
            PanelTypeDTO itemDto = new PanelTypeDTO();
            itemDto.Id = item.Id;
            itemDto.Description = item.Description;
            itemDto.ProgramControl = item.ProgramControl;
            itemDto.Active = item.Active;
            itemDto.CreateByUserId = item.CreateByUserId;
            itemDto.CreateDate = item.CreateDate;
            itemDto.ModifyByUserId = item.ModifyByUserId;
            itemDto.ModifyDate = item.ModifyDate;
            itemDto.DefaultQuestionaireId = item.DefaultQuestionaireId;
            return itemDto;
        }

        /// <summary>
        /// Obtiene el DomainEntity a partir del DTO
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static PanelType GetDomainEntityFromDTO(PanelTypeDTO item){
            PanelType itemDomain = new PanelType();
            itemDomain.Id = item.Id;
            itemDomain.Description = item.Description;
            itemDomain.ProgramControl = item.ProgramControl;
            itemDomain.Active = item.Active;
            itemDomain.CreateByUserId = item.CreateByUserId;
            itemDomain.CreateDate = item.CreateDate;
            itemDomain.ModifyByUserId = item.ModifyByUserId;
            itemDomain.ModifyDate = item.ModifyDate;
            itemDomain.DefaultQuestionaireId = item.DefaultQuestionaireId;
            return itemDomain;
        }

        public string ToXML()
        {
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
            File.WriteAllText (file_tmp, xmlText);
            if (File.Exists (file)) File.Delete (file);
            File.Move (file_tmp, file);
            File.Delete (file_tmp);
        }

        /// <summary>
        /// Carga las propiedades y atributos de la clase desde un string XML
        /// </summary>
        /// <param name="xml">Texto XML a deserializar</param>
        /// <returns>Objeto deserializado</returns>
        public static PanelTypeDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<PanelTypeDTO>(xml);
        }

        /// <summary>
        /// Carga el contenido de un archivo con formato XML y retorna una instancia del objeto Serializado
        /// </summary>
        /// <param name="file">Ruta de la ubicación en disco externo desde donde se desea cargar el objeto serializado</param>
        /// <returns>Objeto deserializado</returns>
        public static PanelTypeDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<PanelTypeDTO>(File.ReadAllText(file));
        }
        #endregion
    }
}
