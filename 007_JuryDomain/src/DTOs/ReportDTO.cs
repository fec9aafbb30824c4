/*
 * Maps a report definition and its parameters between domain entities and a data object, and saves
 * it to XML or loads it from XML through the shared Serializer. Both mappers copy the scalar
 * fields and then build the parameter list element by element. The object also offers presentation
 * helpers: a combined code and description string, and a Selected flag that raises
 * PropertyChanged. It also has a CrystalReport byte array, which neither mapper fills or passes
 * on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;


namespace Jury.Domain.DTOs
{
    public class ReportDTO : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Neither mapper touches this array, so it is null after GetDTOFromDomainEntity and is not
        /// carried to the entity; a caller has to set it separately.
        /// </summary>
        public byte[] CrystalReport { get; set; }

        /// <summary>
        /// Read-only text built from Code and Description. For example, Code "JR01" and Description
        /// "Juror list" give "JR01 - Juror list". A null part becomes empty, so a null Code gives "
        /// - Juror list".
        /// </summary>
        public String CodeAndDescription 
        {
            get
            {
                return Code + " - " + Description;
            } 
        }

        /// <summary>
        /// Backing field for Selected; mapping never sets it, so a mapped report starts unselected.
        /// </summary>
        private bool _selected;
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // Raised on every set, even when the value is unchanged, and skipped when nobody
                // has subscribed.
                if (this.PropertyChanged != null) this.PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
            }
        }

        /// <summary>
        /// Starting with an empty parameter list lets the mapper add entries at once.
        /// </summary>
        public ReportDTO()
        {
            this.ReportParameters = new List<ReportParameterDTO>();
        }

        public long Id { get; set; }

        public String Code { get; set; }

        public String Description { get; set; }

        /// <summary>
        /// ReportType, ReportText, ReportGroup, RightName and ProgramControl are plain strings
        /// passed through unchanged; nothing here validates them.
        /// </summary>
        public String ReportType { get; set; }

        public String ReportText { get; set; }

        public String ReportGroup { get; set; }

        public String RightName { get; set; }

        public String ProgramControl { get; set; }

        /// <summary>
        /// Active is nullable, and null passes through the mappers unchanged.
        /// </summary>
        public Boolean? Active { get; set; }

        public long CreateByUserId { get; set; }

        public DateTime CreateDate { get; set; }

        public long? ModifyByUserId { get; set; }

        public DateTime? ModifyDate { get; set; }

        public List<ReportParameterDTO> ReportParameters { get; set; }


        /// <summary>
        /// Copies the thirteen scalar properties, then one new ReportParameterDTO per entity
        /// parameter in enumeration order. A null item or null ReportParameters throws
        /// NullReferenceException.
        /// </summary>
        public static ReportDTO GetDTOFromDomainEntity(Entities.Report item)
        {
            ReportDTO _DTO = new ReportDTO();
            _DTO.Id = item.Id;
            _DTO.Code = item.Code;
            _DTO.Description = item.Description;
            _DTO.ReportType = item.ReportType;
            _DTO.ReportText = item.ReportText;
            _DTO.ReportGroup = item.ReportGroup;
            _DTO.RightName = item.RightName;
            _DTO.ProgramControl = item.ProgramControl;
            _DTO.Active = item.Active;
            _DTO.CreateByUserId = item.CreateByUserId;
            _DTO.CreateDate = item.CreateDate;
            _DTO.ModifyByUserId = item.ModifyByUserId;
            _DTO.ModifyDate = item.ModifyDate;
            foreach (Entities.ReportParameter subItem in item.ReportParameters)
            {
                ReportParameterDTO _SubItemDTO = new ReportParameterDTO();
                _SubItemDTO.Id = subItem.Id;
                _SubItemDTO.ReportId = subItem.ReportId;
                _SubItemDTO.Parameter = subItem.Parameter;
                _SubItemDTO.Prompt = subItem.Prompt;
                _SubItemDTO.ParameterType = subItem.ParameterType;
                // Required, ComboListValue and DefaultValue are copied as stored; the parameter's
                // ReportId is taken from the parameter itself, not from the parent's Id.
                _SubItemDTO.Required = subItem.Required;
                _SubItemDTO.ComboListValue = subItem.ComboListValue;
                _SubItemDTO.DefaultValue = subItem.DefaultValue;
                _SubItemDTO.CreateByUserId = subItem.CreateByUserId;
                _SubItemDTO.CreateDate = subItem.CreateDate;
                _SubItemDTO.ModifyByUserId = subItem.ModifyByUserId;
                _SubItemDTO.ModifyDate = subItem.ModifyDate;
                _DTO.ReportParameters.Add(_SubItemDTO);
            }
            return _DTO;
        }

        /// <summary>
        /// Reverse mapping. CrystalReport, CodeAndDescription and Selected have no entity
        /// counterpart here and are left behind.
        /// </summary>
        public static Entities.Report GetDomainEntityFromDTO(ReportDTO item)
        {
            Entities.Report _Entity = new Entities.Report();
            _Entity.Id = item.Id;
            _Entity.Code = item.Code;
            _Entity.Description = item.Description;
            _Entity.ReportType = item.ReportType;
            _Entity.ReportText = item.ReportText;
            _Entity.ReportGroup = item.ReportGroup;
            _Entity.RightName = item.RightName;
            _Entity.ProgramControl = item.ProgramControl;
            _Entity.Active = item.Active;
            _Entity.CreateByUserId = item.CreateByUserId;
            _Entity.CreateDate = item.CreateDate;
            _Entity.ModifyByUserId = item.ModifyByUserId;
            _Entity.ModifyDate = item.ModifyDate;
            foreach (ReportParameterDTO subItem in item.ReportParameters)
            {
                ReportParameter _SubItem = new ReportParameter();
                _SubItem.Id = subItem.Id;
                _SubItem.ReportId = subItem.ReportId;
                _SubItem.Parameter = subItem.Parameter;
                _SubItem.Prompt = subItem.Prompt;
                _SubItem.ParameterType = subItem.ParameterType;
                _SubItem.Required = subItem.Required;
                _SubItem.ComboListValue = subItem.ComboListValue;
                _SubItem.DefaultValue = subItem.DefaultValue;
                _SubItem.CreateByUserId = subItem.CreateByUserId;
                _SubItem.CreateDate = subItem.CreateDate;
                _SubItem.ModifyByUserId = subItem.ModifyByUserId;
                _SubItem.ModifyDate = subItem.ModifyDate;
                // Adds into the new entity's collection, which must already exist after
                // construction or Add throws.
                _Entity.ReportParameters.Add(_SubItem);
            }
            return _Entity;
        }

        /// <summary>
        /// Passes the runtime type to the shared Serializer.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// An existing target is replaced. Output is UTF-8 without a byte order mark.
        /// </summary>
        public void SaveToXML(String file)
        {
            String s = this.ToXML();
            var tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        /// <summary>
        /// Expects XML in the form ToXML writes and returns a new ReportDTO with its parameters.
        /// </summary>
        public static ReportDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<ReportDTO>(xml);
        }

        /// <summary>
        /// Reads the whole file as text before parsing; a missing file throws
        /// FileNotFoundException.
        /// </summary>
        public static ReportDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<ReportDTO>(System.IO.File.ReadAllText(file));
        }
    }

}
