/*
 * Holds a batch of JurorStageDTO records for mapping to and from Entities.JurorStage and for
 * saving or loading as a single XML document. Each element goes through JurorStageDTO's own
 * mapping methods, and the order is kept in both directions.
 */
using System.Collections.Generic;

namespace Jury.Domain.DTOs
{
    public class JurorStageDTOs
    {
        #region Constructor
        public JurorStageDTOs()
        {
            // Items starts empty so GetDTOsFromDomainEntities can append without a null check.
            Items = new List<JurorStageDTO>();
        }
        #endregion

        #region Properties
        public List<JurorStageDTO> Items { get; set; }
        #endregion

        /// <summary>
        /// An empty sequence gives an empty Items list; a null argument throws once the foreach
        /// begins.
        /// </summary>
        public static JurorStageDTOs GetDTOsFromDomainEntities(IEnumerable<Entities.JurorStage> JurorStages)
        {
            JurorStageDTOs dtos = new JurorStageDTOs();

            JurorStageDTO dto = null;
            foreach (Entities.JurorStage item in JurorStages)
            {
                dto = JurorStageDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }

            return dtos;
        }

        /// <summary>
        /// Converts dtos.Items in list order; dtos and its Items must be non-null.
        /// </summary>
        public static List<Entities.JurorStage> GetDomainEntitiesFromDTOs(JurorStageDTOs dtos)
        {
            List<Entities.JurorStage> items = new List<Entities.JurorStage>();

            Entities.JurorStage item = null;
            foreach (JurorStageDTO dto in dtos.Items)
            {
                item = JurorStageDTO.GetDomainEntityFromDTO(dto);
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
        /// Same temp-then-move save as the single-record types. An existing target file is replaced.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();
            string temp = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(temp, xml);
            // File.Move throws if the destination exists, which is why the target is deleted just
            // before the move.
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(temp, file);
            System.IO.File.Delete(temp);
        }

        public static JurorStageDTOs LoadXML(string xml)
        {
            var ret = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<JurorStageDTOs>(xml);
            return ret;
        }
        public static JurorStageDTOs LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            JurorStageDTOs ret = JurorStageDTOs.LoadXML(xml);
            return ret;
        }
        #endregion
    }
}
