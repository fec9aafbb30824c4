/*
 * Wraps a list of UserDTO items and converts whole user sequences to and from User entities
 * through UserDTO's mappers, which also carry each user's preferences. The wrapper is what gets
 * serialized to text or a file and loaded back.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    public partial class UserDTOs
    {
        public UserDTOs()
        {
            Items = new List<UserDTO>();
        }

        public List<UserDTO> Items { get; set; }

        /// <summary>
        /// Each user becomes one DTO with its preferences already copied, appended in source order.
        /// For example, two users with three preferences each give two items, each holding three
        /// preference DTOs.
        /// </summary>
        public static UserDTOs GetDTOsFromDomainEntities(IEnumerable<User> Users)
        {
            var result = new UserDTOs();
            UserDTO userDTO = null;
            foreach (var User in Users)
            {
                userDTO = UserDTO.GetDTOFromDomainEntity(User);
                result.Items.Add(userDTO);
            }

            return result;
        }

        /// <summary>
        /// Both dtos and its Items must be non-null. The result is a new list of new User objects,
        /// one per DTO.
        /// </summary>
        public static List<User> GetDomainEntitiesFromDTOs(UserDTOs dtos)
        {
            var result = new List<User>();
            User UserEntity = null;
            foreach (var itemDTO in dtos.Items)
            {
                UserEntity = UserDTO.GetDomainEntityFromDTO(itemDTO);
                result.Add(UserEntity);
            }

            return result;
        }

        public string ToXML()
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
        }
        public void SaveToXML(string file)
        {
            string s = ToXML();
            string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }
        public static UserDTOs LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<UserDTOs>(xml);
        }
        public static UserDTOs LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<UserDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}
