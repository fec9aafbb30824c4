#region

using System.Collections.Generic;
using System.IO;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

#endregion

namespace Jury.Domain.DTOs
{
    /// <summary>
    /// A list wrapper for PanelStatusDTO, used to serialize or convert a set of panel statuses
    /// together.
    /// </summary>
    public class PanelStatusDTOs
    {
        #region Propiedades y Atributos

        /// <summary>
        /// Items is never null after construction, so the loops below work on a fresh instance.
        /// </summary>
        public PanelStatusDTOs()
        {
            this.Items = new List<PanelStatusDTO>();
        }

        public List<PanelStatusDTO> Items
        {
            get;
            set;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Obtiene los DTOs a partir de la entidad de Dominio
        /// </summary>
        /// <param name="PanelStatuss"></param>
        /// <returns></returns>
        public static PanelStatusDTOs GetDTOsFromDomainEntities(IEnumerable<PanelStatus> PanelStatuss){
            var itemsDto = new PanelStatusDTOs();
            PanelStatusDTO itemDto = null;

            foreach (PanelStatus item in PanelStatuss){
                itemDto = PanelStatusDTO.GetDTOFromDomainEntity(item);
                itemsDto.Items.Add(itemDto);
            }
            return itemsDto;
        }

        /// <summary>
        /// Obtiene una lista de objetos de Dominio apartir de los DTOs
        /// </summary>
        /// <param name="dtos"></param>
        /// <returns></returns>
        public static List<PanelStatus> GetDomainEntitiesFromDTOs(PanelStatusDTOs dtos){
            var items = new List<PanelStatus>();
            PanelStatus item = null;

            foreach (PanelStatusDTO dto in dtos.Items){
                item = PanelStatusDTO.GetDomainEntityFromDTO(dto);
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
        public static PanelStatusDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<PanelStatusDTOs>(xml);
        }

        /// <summary>
        /// Carga el contenido de un archivo con formato XML y retorna una instancia del objeto Serializado
        /// </summary>
        /// <param name="file">Ruta de la ubicación en disco externo desde donde se desea cargar el objeto serializado</param>
        /// <returns>Objeto deserializado</returns>
        public static PanelStatusDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<PanelStatusDTOs>(File.ReadAllText(file));
        }
        #endregion
    }
}
