/*
 * Wraps a list of JurorDTO records so a batch of jurors can be mapped to and from Entities.Juror
 * and stored as one XML document. The batch mappings pass each element to JurorDTO's single-record
 * methods, so nested documents, histories and notes come along. The XML methods mirror JurorDTO's,
 * with this wrapper as the root object.
 */
using System.Collections.Generic;

namespace Jury.Domain.DTOs
{
    public class JurorDTOs
    {
        #region Constructor
        public JurorDTOs()
        {
            // Items starts empty so the batch mapping can append without a null check.
            Items = new List<JurorDTO>();
        }
        #endregion

        #region Properties
        public List<JurorDTO> Items { get; set; }
        #endregion

        /// <summary>
        /// Converts in enumeration order. An empty sequence gives an empty Items list, and a null
        /// one throws when the foreach starts.
        /// </summary>
        public static JurorDTOs GetDTOsFromDomainEntities(IEnumerable<Entities.Juror> Jurors)
        {
            JurorDTOs dtos = new JurorDTOs();

            JurorDTO dto = null;
            foreach (Entities.Juror item in Jurors)
            {
                dto = JurorDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }

            return dtos;
        }
        /// <summary>
        /// dtos and its Items must be non-null; each entry becomes a new Juror entity through
        /// JurorDTO.GetDomainEntityFromDTO, and the list order is kept.
        /// </summary>
        public static List<Entities.Juror> GetDomainEntitiesFromDTOs(JurorDTOs dtos)
        {
            List<Entities.Juror> items = new List<Entities.Juror>();

            Entities.Juror item = null;
            foreach (JurorDTO dto in dtos.Items)
            {
                item = JurorDTO.GetDomainEntityFromDTO(dto);
                items.Add(item);
            }

            return items;
        }

        #region XML
        public string ToXML()
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Same temp-then-move write as JurorDTO.SaveToXML. An existing target file is replaced.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();
            string temp = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(temp, xml);
            // The delete is needed because File.Move throws when the destination already exists.
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(temp, file);
            System.IO.File.Delete(temp);
        }

        public static JurorDTOs LoadXML(string xml)
        {
            var ret = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<JurorDTOs>(xml);
            return ret;
        }
        public static JurorDTOs LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            JurorDTOs ret = JurorDTOs.LoadXML(xml);
            return ret;
        }
        #endregion
    }
}
