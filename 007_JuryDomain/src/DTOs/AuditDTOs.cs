namespace Jury.Domain.DTOs
{
    using Jury.Domain.Entities;

    /// <summary>
    /// List wrapper so a set of audit entries serializes as one document.
    /// </summary>
    public class AuditDTOs
    {
        /// <summary>
        /// Items is never null on construction, so callers may add straight away.
        /// </summary>
        public AuditDTOs()
        {
            Items = new System.Collections.Generic.List<AuditDTO>();
        }

        public System.Collections.Generic.List<AuditDTO> Items { get; set; }

        #region methods

        /// <summary>
        /// Order is preserved. Empty input gives an empty list, and a null sequence or a null
        /// element throws.
        /// </summary>
        public static AuditDTOs GetDTOsFromDomainEntities(System.Collections.Generic.IEnumerable<Jury.Domain.Entities.Audit> Audits)
        {
            AuditDTOs DTOs = new AuditDTOs();
            AuditDTO dto = null;

            foreach (Jury.Domain.Entities.Audit item in Audits)
            {
                dto = AuditDTO.GetDTOFromDomainEntity(item);
                DTOs.Items.Add(dto);
            }

            return DTOs;
        }

        /// <summary>
        /// Converts the given DTOs to their respective domain entities.
        /// </summary>
        public static System.Collections.Generic.List<Jury.Domain.Entities.Audit> GetDomainEntitiesFromDTOs(AuditDTOs dtos)
        {
            System.Collections.Generic.List<Jury.Domain.Entities.Audit> Audits = new System.Collections.Generic.List<Jury.Domain.Entities.Audit>();
            Jury.Domain.Entities.Audit domainEntity = null;

            foreach (AuditDTO dto in dtos.Items)
            {
                domainEntity = AuditDTO.GetDomainEntityFromDTO(dto);
                Audits.Add(domainEntity);
            }

            return Audits;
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
        /// Writes the XML to the given file, replacing any existing file.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();

            // write to temporary file first to avoid having file watches get an error message when
            // the file content changes immediately after the file is created (i.e., when the file is empty).
            string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, xml);

            // move the file to its new location and delete the temp file
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        /// <summary>
        /// Returns the deserializer's result. The preallocated instance is never used.
        /// </summary>
        public static AuditDTOs LoadXML(string xml)
        {
            AuditDTOs anObjectInstance = new AuditDTOs();

            anObjectInstance = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<AuditDTOs>(xml);
            return anObjectInstance;
        }

        public static AuditDTOs LoadXMLFromFile(string file)
        {
            AuditDTOs anObjectInstance = new AuditDTOs();
            string xml = "";

            xml = System.IO.File.ReadAllText(file);
            anObjectInstance = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<AuditDTOs>(xml);

            return anObjectInstance;
        }

        #endregion
    }
}
