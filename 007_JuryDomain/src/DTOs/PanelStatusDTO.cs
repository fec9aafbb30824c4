#region

using System;
using System.IO;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

#endregion

namespace Jury.Domain.DTOs
{
    /// <summary>
    /// Carries one panel status lookup row: its description, ProgramControl value, active flag and
    /// audit fields.
    /// </summary>
    public class PanelStatusDTO
    {
        #region Propiedades y Atributos
        
        /// <summary>
        /// There is no collection to initialise.
        /// </summary>
        public PanelStatusDTO()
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
        /// <summary>
        /// Null is kept apart from false through both conversions and XML.
        /// </summary>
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
        #endregion

        #region Metodos

        /// <summary>
        /// Obtiene el DTO a partir del DomainEntity
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static PanelStatusDTO GetDTOFromDomainEntity(PanelStatus item){
            PanelStatusDTO itemDto = new PanelStatusDTO();
            itemDto.Id = item.Id;
            itemDto.Description = item.Description;
            itemDto.ProgramControl = item.ProgramControl;
            itemDto.Active = item.Active;
            itemDto.CreateByUserId = item.CreateByUserId;
            itemDto.CreateDate = item.CreateDate;
            itemDto.ModifyByUserId = item.ModifyByUserId;
            itemDto.ModifyDate = item.ModifyDate;
            return itemDto;
        }

        /// <summary>
        /// Obtiene el DomainEntity a partir del DTO
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static PanelStatus GetDomainEntityFromDTO(PanelStatusDTO item){
            PanelStatus itemDomain = new PanelStatus();
            itemDomain.Id = item.Id;
            itemDomain.Description = item.Description;
            itemDomain.ProgramControl = item.ProgramControl;
            itemDomain.Active = item.Active;
            itemDomain.CreateByUserId = item.CreateByUserId;
            itemDomain.CreateDate = item.CreateDate;
            itemDomain.ModifyByUserId = item.ModifyByUserId;
            itemDomain.ModifyDate = item.ModifyDate;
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
        public static PanelStatusDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<PanelStatusDTO>(xml);
        }

        /// <summary>
        /// Carga el contenido de un archivo con formato XML y retorna una instancia del objeto Serializado
        /// </summary>
        /// <param name="file">Ruta de la ubicación en disco externo desde donde se desea cargar el objeto serializado</param>
        /// <returns>Objeto deserializado</returns>
        public static PanelStatusDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<PanelStatusDTO>(File.ReadAllText(file));
        }
        #endregion
    }
}
