namespace Jury.Domain.DTOs
{
    using Jury.Domain.Entities;

    /// <summary>
    /// Wrapper around a list, so a collection of address checks serializes as one root element with
    /// an Items list.
    /// </summary>
    public class AddressCheckDTOs
    {
        /// <summary>
        /// Items starts as an empty list, so a new instance serializes as zero items rather than a
        /// missing list.
        /// </summary>
        public AddressCheckDTOs()
        {
            Items = new System.Collections.Generic.List<AddressCheckDTO>();
        }

        public System.Collections.Generic.List<AddressCheckDTO> Items { get; set; }

        #region methods

        /// <summary>
        /// Keeps the source order. Empty input gives an empty Items list, and null input throws at
        /// the foreach. A null element throws inside GetDTOFromDomainEntity.
        /// </summary>
        public static AddressCheckDTOs GetDTOsFromDomainEntities(System.Collections.Generic.IEnumerable<Jury.Domain.Entities.AddressCheck> AddressChecks)
        {
            AddressCheckDTOs DTOs = new AddressCheckDTOs();
            AddressCheckDTO dto = null;

            foreach (Jury.Domain.Entities.AddressCheck item in AddressChecks)
            {
                dto = AddressCheckDTO.GetDTOFromDomainEntity(item);
                DTOs.Items.Add(dto);
            }

            return DTOs;
        }

        /// <summary>
        /// Converts the given DTOs to their respective domain entities.
        /// </summary>
        public static System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck> GetDomainEntitiesFromDTOs(AddressCheckDTOs dtos)
        {
            System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck> AddressChecks = new System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck>();
            Jury.Domain.Entities.AddressCheck domainEntity = null;

            foreach (AddressCheckDTO dto in dtos.Items)
            {
                domainEntity = AddressCheckDTO.GetDomainEntityFromDTO(dto);
                AddressChecks.Add(domainEntity);
            }

            return AddressChecks;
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
        /// Same temp-then-move write as the single DTO. An existing target file is replaced.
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
        /// The new instance is discarded and replaced by whatever the deserializer returns.
        /// </summary>
        public static AddressCheckDTOs LoadXML(string xml)
        {
            AddressCheckDTOs anObjectInstance = new AddressCheckDTOs();

            anObjectInstance = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<AddressCheckDTOs>(xml);
            return anObjectInstance;
        }

        public static AddressCheckDTOs LoadXMLFromFile(string file)
        {
            AddressCheckDTOs anObjectInstance = new AddressCheckDTOs();
            string xml = "";

            xml = System.IO.File.ReadAllText(file);
            anObjectInstance = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<AddressCheckDTOs>(xml);

            return anObjectInstance;
        }

        #endregion
    }
}
