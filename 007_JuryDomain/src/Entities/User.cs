using System;
using System.Collections.ObjectModel;
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Collections.Generic;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// A user of the system, with the user's preferences.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class User : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private string _userName;
        private string _passwordHash;
        private string _fullName;
        private long? _agentId;
        private bool? _active;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private byte[] _signature;
        private string _email;
        private bool _dirty;
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public User DBSynch { get; set; }

        /// <summary>
        /// The snapshot is a separate instance, taken through the DTO.
        /// </summary>
        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        /// <summary>
        /// Deep copy through the DTO: the stored columns and the UserPreferences items (as new objects).
        /// </summary>
        public User Copy()
        {
            var dto = Jury.Domain.DTOs.UserDTO.GetDTOFromDomainEntity(this);

            var clone = Jury.Domain.DTOs.UserDTO.GetDomainEntityFromDTO(dto);

            return clone;
        }

        /// <summary>
        /// An empty string means unknown name, indexer, null value, or a failure while reading.
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return string.Empty; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return string.Empty; }

                object val = prop.GetValue(this, null);
                if (val == null) { return string.Empty; }
                return val.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The value is assigned as given, with no type conversion; a failure leaves the property
        /// unchanged.
        /// </summary>
        public void SetPropByName(string name, object value)
        {
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return; }

                prop.SetValue(this,value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// ReallyDirty goes back to null, its unset state, not to false.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the stored columns only; collections, InstanceID, DBSynch and the flags stay as they are.
        /// </summary>
        public static void UpdateDomainEntity(User source, User destination)
        {
            destination.Id = source.Id;
            destination.UserName = source.UserName;
            destination.PasswordHash = source.PasswordHash;
            destination.FullName = source.FullName;
            destination.AgentId = source.AgentId;
            destination.Active = source.Active;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.Signature = source.Signature;
            destination.Email = source.Email;
        }

        public User()
        {
            InstanceID = Guid.NewGuid();
            UserPreferences = new ObservableCollection<UserPreference>();
        }

        /// <summary>
        /// Active is set through its setter, so the new object starts Dirty.
        /// </summary>
        public static User CreateNew()
        {
            var newObject = new User();
            newObject.Active = true;
            return newObject;
        }

        /// <summary>
        /// Id 0 lets the copy be stored as a new row; its preferences become new rows of the copy too.
        /// </summary>
        public User CopyWithoutIDs()
        {
            var clone = Copy();
            clone.Id = 0;
            foreach (var child in clone.UserPreferences)
            {
                child.Id = 0;
                child.UserId = 0;
            }
            return clone;
        }

        private bool _selected;
        /// <summary>
        /// Ticked in a pick list. Not stored; raises PropertyChanged without setting Dirty.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
            }
        }

        /// <summary>
        /// The name shown in user lists: "Full Name (username)".
        /// </summary>
        public string NameInfo
        {
            get { return FullName.NullSafeTrim() + " (" + UserName.NullSafeTrim() + ")"; }
        }

        /// <summary>
        /// Stores a new password as the logon checks it: as written for a jury user, salted and
        /// hashed for a mobile user (one with an AgentId). Surrounding spaces are dropped, as the
        /// logon drops them.
        /// </summary>
        public void ChangePassword(string newPassword)
        {
            PasswordHash = AgentId.GetValueOrDefault() == 0 ? newPassword.NullSafeTrim() : Jury.Infrastructure.CrossCutting.Utilities.Password.PasswordHash.CreateHash(newPassword.NullSafeTrim());
        }

        /// <summary>
        /// The users loaded by the client, shared by every caller in the process; may be null.
        /// </summary>
        public static List<User> Items { get; set; }

        /// <summary>
        /// Looks the user up in Items; null when Items is not loaded or has no such user.
        /// </summary>
        public static User GetUserById(long id)
        {
            if (Items == null) return null;
            return Items.FirstOrDefault(t => t.Id == id);
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName
        {
            get { return this._userName; }
            set { this._userName = value; this.OnPropertyChanged("UserName"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PasswordHash
        {
            get { return this._passwordHash; }
            set { this._passwordHash = value; this.OnPropertyChanged("PasswordHash"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FullName
        {
            get { return this._fullName; }
            set { this._fullName = value; this.OnPropertyChanged("FullName"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? AgentId
        {
            get { return this._agentId; }
            set { this._agentId = value; this.OnPropertyChanged("AgentId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Active
        {
            get { return this._active; }
            set { this._active = value; this.OnPropertyChanged("Active"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CreateByUserId
        {
            get { return this._createByUserId; }
            set { this._createByUserId = value; this.OnPropertyChanged("CreateByUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime CreateDate
        {
            get { return this._createDate; }
            set { this._createDate = value; this.OnPropertyChanged("CreateDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? ModifyByUserId
        {
            get { return this._modifyByUserId; }
            set { this._modifyByUserId = value; this.OnPropertyChanged("ModifyByUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? ModifyDate
        {
            get { return this._modifyDate; }
            set { this._modifyDate = value; this.OnPropertyChanged("ModifyDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Signature
        {
            get { return this._signature; }
            set { this._signature = value; this.OnPropertyChanged("Signature"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email
        {
            get { return this._email; }
            set { this._email = value; this.OnPropertyChanged("Email"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual ObservableCollection<UserPreference> UserPreferences { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipSaveUserPreferences { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Dirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? ReallyDirty
        {
            get { return _reallyDirty; }
            set { _reallyDirty = value; }
        }
        #endregion

        private void OnPropertyChanged(string propertyName)
        {
            // Dirty is set before the event, so handlers already see it.
            Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes to a temp file, then copies it over the target, replacing a file already there.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static User LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<User>(xml);
        }

        public static User LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<User>(File.ReadAllText(file));
        }
    }
}
