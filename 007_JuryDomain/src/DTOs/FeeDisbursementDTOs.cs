/*
 * Wraps a list of FeeDisbursementDTO objects so that a set of fee disbursements can be mapped to
 * and from entities and written as one XML document. Both mapping methods delegate each element to
 * FeeDisbursementDTO's static mappers and keep input order. Saving and loading go through the
 * shared Serializer, with files staged through a temp file.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;


namespace Jury.Domain.DTOs
{
    [Serializable]
    public class FeeDisbursementDTOs
    {
        public FeeDisbursementDTOs()
        {
            this.Items = new List<FeeDisbursementDTO>();
        }

        public List<FeeDisbursementDTO> Items { get; set; }

        /// <summary>
        /// For example, two entities give two DTOs in Items in the same order; an empty sequence
        /// gives an empty list, and a null sequence throws.
        /// </summary>
        public static FeeDisbursementDTOs GetDTOsFromDomainEntities(IEnumerable<Entities.FeeDisbursement> FeeDisbursements)
        {
            FeeDisbursementDTOs _DTOs = new FeeDisbursementDTOs();
            FeeDisbursementDTO _DTO = null;
            foreach (Entities.FeeDisbursement _Entity in FeeDisbursements)
            {
                _DTO = FeeDisbursementDTO.GetDTOFromDomainEntity(_Entity);
                _DTOs.Items.Add(_DTO);
            }

            return _DTOs;
        }

        /// <summary>
        /// A null dtos or null Items throws NullReferenceException before any entity is built.
        /// </summary>
        public static List<Entities.FeeDisbursement> GetDomainEntitiesFromDTOs(FeeDisbursementDTOs dtos)
        {
            List<Entities.FeeDisbursement> _Entities = new List<Entities.FeeDisbursement>();
            Entities.FeeDisbursement _Entity = null;
            foreach (FeeDisbursementDTO _DTO in dtos.Items)
            {
                _Entity = FeeDisbursementDTO.GetDomainEntityFromDTO(_DTO);
                _Entities.Add(_Entity);
            }

            return _Entities;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// File.Move throws IOException if file already exists, so an existing file is deleted first.
        /// </summary>
        public void SaveToXML(String file)
        {
            String s = this.ToXML();
            // The temp file gets a unique name, so concurrent saves do not collide while writing.
            var tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        /// <summary>
        /// Expects XML in the form ToXML writes and returns a new wrapper.
        /// </summary>
        public static FeeDisbursementDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<FeeDisbursementDTOs>(xml);
        }

        /// <summary>
        /// Reads the whole file into a string before parsing.
        /// </summary>
        public static FeeDisbursementDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<FeeDisbursementDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}
