/*
 * Maps a questionnaire and its items between domain entities and a data object, and saves it to
 * XML or loads it from XML through the shared Serializer. Both mappers copy the item list element
 * by element, so a questionnaire and its questions always travel together. The object also raises
 * PropertyChanged for its Selected flag, so a data-bound view sees changes to it. That flag exists
 * only on this object, and neither mapper copies it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;


namespace Jury.Domain.DTOs
{
    public class QuestionnaireDTO : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Backing field for Selected; a new object starts with false, and mapping never changes
        /// it.
        /// </summary>
        private bool _selected;
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // The event is raised on every set, even when the value does not change. The null
                // check makes a set with no subscribers only store the value.
                if (this.PropertyChanged != null) this.PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
            }
        }

        /// <summary>
        /// Starting with an empty list lets GetDTOFromDomainEntity add items at once.
        /// </summary>
        public QuestionnaireDTO()
        {
            this.QuestionnaireItems = new List<QuestionnaireItemDTO>();
        }

        public long Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public DateTime CreateDate { get; set; }

        public DateTime? ModifyDate { get; set; }

        public long CreateByUserId { get; set; }

        public long? ModifyByUserId { get; set; }

        public List<QuestionnaireItemDTO> QuestionnaireItems { get; set; }


        /// <summary>
        /// Copies the seven scalar properties, then creates one new QuestionnaireItemDTO per entity
        /// item in enumeration order. A null item or a null item list throws
        /// NullReferenceException.
        /// </summary>
        public static QuestionnaireDTO GetDTOFromDomainEntity(Entities.Questionnaire item)
        {
            QuestionnaireDTO _DTO = new QuestionnaireDTO();
            _DTO.Id = item.Id;
            _DTO.Name = item.Name;
            _DTO.Description = item.Description;
            _DTO.CreateDate = item.CreateDate;
            _DTO.ModifyDate = item.ModifyDate;
            _DTO.CreateByUserId = item.CreateByUserId;
            _DTO.ModifyByUserId = item.ModifyByUserId;
            foreach (Entities.QuestionnaireItem subItem in item.QuestionnaireItems)
            {
                QuestionnaireItemDTO _SubItemDTO = new QuestionnaireItemDTO();
                _SubItemDTO.Id = subItem.Id;
                _SubItemDTO.QuestionnaireId = subItem.QuestionnaireId;
                _SubItemDTO.Question = subItem.Question;
                _SubItemDTO.DataType = subItem.DataType;
                _SubItemDTO.CreateDate = subItem.CreateDate;
                _SubItemDTO.CreateByUserId = subItem.CreateByUserId;
                _SubItemDTO.ModifyByUserId = subItem.ModifyByUserId;
                _SubItemDTO.ModifyDate = subItem.ModifyDate;
                // Required, Order, ComboList and AlternateQuestion are copied as they are. The
                // list is not sorted by Order here, so items keep the entity's enumeration order.
                _SubItemDTO.Required = subItem.Required;
                _SubItemDTO.Order = subItem.Order;
                _SubItemDTO.ComboList = subItem.ComboList;
                _SubItemDTO.AlternateQuestion = subItem.AlternateQuestion;
                _DTO.QuestionnaireItems.Add(_SubItemDTO);
            }
            return _DTO;
        }

        /// <summary>
        /// Reverse of GetDTOFromDomainEntity; Selected has no counterpart on the entity and is
        /// dropped.
        /// </summary>
        public static Entities.Questionnaire GetDomainEntityFromDTO(QuestionnaireDTO item)
        {
            Entities.Questionnaire _Entity = new Entities.Questionnaire();
            _Entity.Id = item.Id;
            _Entity.Name = item.Name;
            _Entity.Description = item.Description;
            _Entity.CreateDate = item.CreateDate;
            _Entity.ModifyDate = item.ModifyDate;
            _Entity.CreateByUserId = item.CreateByUserId;
            _Entity.ModifyByUserId = item.ModifyByUserId;
            foreach (QuestionnaireItemDTO subItem in item.QuestionnaireItems)
            {
                QuestionnaireItem _SubItem = new QuestionnaireItem();
                _SubItem.Id = subItem.Id;
                _SubItem.QuestionnaireId = subItem.QuestionnaireId;
                _SubItem.Question = subItem.Question;
                _SubItem.DataType = subItem.DataType;
                _SubItem.CreateDate = subItem.CreateDate;
                _SubItem.CreateByUserId = subItem.CreateByUserId;
                _SubItem.ModifyByUserId = subItem.ModifyByUserId;
                _SubItem.ModifyDate = subItem.ModifyDate;
                _SubItem.Required = subItem.Required;
                _SubItem.Order = subItem.Order;
                _SubItem.ComboList = subItem.ComboList;
                _SubItem.AlternateQuestion = subItem.AlternateQuestion;
                // Adds into the new entity's collection, which must exist after construction or
                // Add throws.
                _Entity.QuestionnaireItems.Add(_SubItem);
            }
            return _Entity;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes to a new temp file, then moves it onto file. An existing target is deleted first,
        /// because File.Move in .NET Framework throws IOException for an existing destination.
        /// WriteAllText writes UTF-8 without a byte order mark.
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
        /// Returns a new object whose Selected is false unless the serializer sets it.
        /// </summary>
        public static QuestionnaireDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<QuestionnaireDTO>(xml);
        }

        /// <summary>
        /// Reads the full file as text first, so a missing file fails before parsing.
        /// </summary>
        public static QuestionnaireDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<QuestionnaireDTO>(System.IO.File.ReadAllText(file));
        }
    }
}
