namespace Jury.Domain.DTOs
{
    using Jury.Domain.Entities;

    /// <summary>
    /// List wrapper so a set of case events serializes as one root element with an Items list.
    /// </summary>
    public class CaseEventDTOs
    {
        /// <summary>
        /// Items starts empty rather than null.
        /// </summary>
        public CaseEventDTOs()
        {
            Items = new System.Collections.Generic.List<CaseEventDTO>();
        }

        public System.Collections.Generic.List<CaseEventDTO> Items { get; set; }

        #region methods

        /// <summary>
        /// Keeps input order. A null sequence or element throws, and empty input gives an empty
        /// Items list.
        /// </summary>
        public static CaseEventDTOs GetDTOsFromDomainEntities(System.Collections.Generic.IEnumerable<Jury.Domain.Entities.CaseEvent> CaseEvents)
        {
            CaseEventDTOs DTOs = new CaseEventDTOs();
            CaseEventDTO dto = null;

            foreach (Jury.Domain.Entities.CaseEvent item in CaseEvents)
            {
                dto = CaseEventDTO.GetDTOFromDomainEntity(item);
                DTOs.Items.Add(dto);
            }

            return DTOs;
        }

        /// <summary>
        /// Converts the given DTOs to their respective domain entities.
        /// </summary>
        public static System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent> GetDomainEntitiesFromDTOs(CaseEventDTOs dtos)
        {
            System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent> CaseEvents = new System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent>();
            Jury.Domain.Entities.CaseEvent domainEntity = null;

            foreach (CaseEventDTO dto in dtos.Items)
            {
                domainEntity = CaseEventDTO.GetDomainEntityFromDTO(dto);
                CaseEvents.Add(domainEntity);
            }

            return CaseEvents;
        }

        /// <summary>
        /// Serializes this object instance to an XML string.
        /// </summary>
        /// <returns>A string containing the XML document.</returns>
        public string ToXML()
        {
            string returnXML = "";

            returnXML = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());

            return returnXML;
        }

        /// <summary>
        /// Writes via a temp file, then moves it. An existing target file is replaced.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();

            // write to temporary file first to avoid having file watches get an error message when
            // the file content changes immediately after the file is created (i.e., when the file is empty).
            string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, xml);

            // move the file to its new location and delete the temp file
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        /// <summary>
        /// The preallocated instance is discarded for the deserializer's result.
        /// </summary>
        public static CaseEventDTOs LoadXML(string xml)
        {
            CaseEventDTOs anObjectInstance = new CaseEventDTOs();

            anObjectInstance = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<CaseEventDTOs>(xml);
            return anObjectInstance;
        }

        public static CaseEventDTOs LoadXMLFromFile(string file)
        {
            CaseEventDTOs anObjectInstance = new CaseEventDTOs();
            string xml = "";

            xml = System.IO.File.ReadAllText(file);
            anObjectInstance = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<CaseEventDTOs>(xml);

            return anObjectInstance;
        }

        #endregion
    }
}
