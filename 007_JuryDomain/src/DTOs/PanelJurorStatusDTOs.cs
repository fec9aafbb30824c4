#region

using System.Collections.Generic;
using System.IO;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

#endregion

namespace Jury.Domain.DTOs
{
    /// <summary>
    /// A list wrapper for PanelJurorStatusDTO, so that a set of statuses serializes as a single XML
    /// document.
    /// </summary>
    public class PanelJurorStatusDTOs
    {
        #region Propiedades y Atributos

        /// <summary>
        /// Items starts as an empty list, so serializing an unfilled wrapper still writes a valid
        /// empty set.
        /// </summary>
        public PanelJurorStatusDTOs()
        {
            this.Items = new List<PanelJurorStatusDTO>();
        }

        public List<PanelJurorStatusDTO> Items
        {
            get;
            set;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Obtiene los DTOs a partir de la entidad de Dominio
        /// </summary>
        /// <param name="PanelJurorStatuss"></param>
        /// <returns></returns>
        public static PanelJurorStatusDTOs GetDTOsFromDomainEntities(IEnumerable<PanelJurorStatus> PanelJurorStatuss){
            var itemsDto = new PanelJurorStatusDTOs();
            PanelJurorStatusDTO itemDto = null;

            foreach (PanelJurorStatus item in PanelJurorStatuss){
                itemDto = PanelJurorStatusDTO.GetDTOFromDomainEntity(item);
                itemsDto.Items.Add(itemDto);
            }
            return itemsDto;
        }

        /// <summary>
        /// Obtiene una lista de objetos de Dominio apartir de los DTOs
        /// </summary>
        /// <param name="dtos"></param>
        /// <returns></returns>
        public static List<PanelJurorStatus> GetDomainEntitiesFromDTOs(PanelJurorStatusDTOs dtos){
            var items = new List<PanelJurorStatus>();
            PanelJurorStatus item = null;

            foreach (PanelJurorStatusDTO dto in dtos.Items){
                item = PanelJurorStatusDTO.GetDomainEntityFromDTO(dto);
                items.Add(item);
            }
            return items;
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
        public static PanelJurorStatusDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<PanelJurorStatusDTOs>(xml);
        }

        /// <summary>
        /// Carga el contenido de un archivo con formato XML y retorna una instancia del objeto Serializado
        /// </summary>
        /// <param name="file">Ruta de la ubicación en disco externo desde donde se desea cargar el objeto serializado</param>
        /// <returns>Objeto deserializado</returns>
        public static PanelJurorStatusDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<PanelJurorStatusDTOs>(File.ReadAllText(file));
        }
        #endregion
    }
}
