#region

using System.Collections.Generic;
using System.IO;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

#endregion

namespace Jury.Domain.DTOs
{
    /// <summary>
    /// A list wrapper for PanelTypeDTO, so a set of panel types travels as one XML document.
    /// </summary>
    public class PanelTypeDTOs
    {
        #region Propiedades y Atributos

        /// <summary>
        /// Items starts empty, so an empty input gives an empty, non-null list.
        /// </summary>
        public PanelTypeDTOs()
        {
            this.Items = new List<PanelTypeDTO>();
        }

        public List<PanelTypeDTO> Items
        {
            get;
            set;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Obtiene los DTOs a partir de la entidad de Dominio
        /// </summary>
        /// <param name="PanelTypes"></param>
        /// <returns></returns>
        public static PanelTypeDTOs GetDTOsFromDomainEntities(IEnumerable<PanelType> PanelTypes){
            var itemsDto = new PanelTypeDTOs();
            PanelTypeDTO itemDto = null;

            foreach (PanelType item in PanelTypes){
                itemDto = PanelTypeDTO.GetDTOFromDomainEntity(item);
                itemsDto.Items.Add(itemDto);
            }
            return itemsDto;
        }

        /// <summary>
        /// Obtiene una lista de objetos de Dominio apartir de los DTOs
        /// </summary>
        /// <param name="dtos"></param>
        /// <returns></returns>
        public static List<PanelType> GetDomainEntitiesFromDTOs(PanelTypeDTOs dtos){
            var items = new List<PanelType>();
            PanelType item = null;

            foreach (PanelTypeDTO dto in dtos.Items){
                item = PanelTypeDTO.GetDomainEntityFromDTO(dto);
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
        public static PanelTypeDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<PanelTypeDTOs>(xml);
        }

        /// <summary>
        /// Carga el contenido de un archivo con formato XML y retorna una instancia del objeto Serializado
        /// </summary>
        /// <param name="file">Ruta de la ubicación en disco externo desde donde se desea cargar el objeto serializado</param>
        /// <returns>Objeto deserializado</returns>
        public static PanelTypeDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<PanelTypeDTOs>(File.ReadAllText(file));
        }
        #endregion
    }
}
