#region

using System.Collections.Generic;
using System.IO;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

#endregion

namespace Jury.Domain.DTOs
{
    /// <summary>
    /// A wrapper around a list of PanelJurorDTO, so a whole set can be converted or serialized as
    /// one XML document.
    /// </summary>
    public class PanelJurorDTOs
    {
        #region Propiedades y Atributos

        /// <summary>
        /// Items starts empty, so an empty source gives an empty list rather than null.
        /// </summary>
        public PanelJurorDTOs()
        {
            this.Items = new List<PanelJurorDTO>();
        }

        public List<PanelJurorDTO> Items
        {
            get;
            set;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Obtiene los DTOs a partir de la entidad de Dominio
        /// </summary>
        /// <param name="PanelJurors"></param>
        /// <returns></returns>
        public static PanelJurorDTOs GetDTOsFromDomainEntities(IEnumerable<PanelJuror> PanelJurors){
            var itemsDto = new PanelJurorDTOs();
            PanelJurorDTO itemDto = null;

            foreach (PanelJuror item in PanelJurors){
                itemDto = PanelJurorDTO.GetDTOFromDomainEntity(item);
                itemsDto.Items.Add(itemDto);
            }
            return itemsDto;
        }

        /// <summary>
        /// Obtiene una lista de objetos de Dominio apartir de los DTOs
        /// </summary>
        /// <param name="dtos"></param>
        /// <returns></returns>
        public static List<PanelJuror> GetDomainEntitiesFromDTOs(PanelJurorDTOs dtos){
            var items = new List<PanelJuror>();
            PanelJuror item = null;

            foreach (PanelJurorDTO dto in dtos.Items){
                item = PanelJurorDTO.GetDomainEntityFromDTO(dto);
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
        public static PanelJurorDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<PanelJurorDTOs>(xml);
        }

        /// <summary>
        /// Carga el contenido de un archivo con formato XML y retorna una instancia del objeto Serializado
        /// </summary>
        /// <param name="file">Ruta de la ubicación en disco externo desde donde se desea cargar el objeto serializado</param>
        /// <returns>Objeto deserializado</returns>
        public static PanelJurorDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<PanelJurorDTOs>(File.ReadAllText(file));
        }
        #endregion
    }
}
