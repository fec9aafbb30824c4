using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Jury.Infrastructure.CrossCutting.Utilities;

namespace Jury.Domain.Entities
{
    public class GLNumber : INotifyPropertyChanged, ICoreLib
    {
		#region TYPES and STRUCTURES
		// none
		#endregion

		#region Entity Helpers

		/// <summary>
		/// Generate a human-readable description of this entity's contents.
		/// </summary>
		/// <returns>A string.</returns>
        public override string ToString ()
        {
            // A null GLNumber1 is concatenated as an empty string, so ToString never throws on it.
            return "GLNumber: Id=" + Id.ToString () + " GLNumber=" + GLNumber1;
        }

		/// <summary>
		/// Copy this entity to a new object.
		/// </summary>
		/// <returns>A copy of the entity, but without any key id's.</returns>
		public GLNumber CopyWithoutIDs ()
		{
			// Setting Id to 0 goes through the setter, so the copy is returned Dirty. It holds
			// only what the DTO round trip carries.
			GLNumber copyWithoutIDs = this.Copy ();
			copyWithoutIDs.Id = 0;
			return copyWithoutIDs;
		}

		/// <summary>
		/// All items of this type.
		/// </summary>
		public static System.Collections.Generic.List<GLNumber> Items { get; set; }
		
		#endregion Entity Helpers
		#region INotifyPropertyChanged Code
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		#endregion INotifyPropertyChanged Code
		#region CORE LIB EXTENSIONS

		/// <summary>
		/// Get or set the instance-unique object identifier.
		/// </summary>
		[DataMember]
		public System.Guid InstanceID { get; set; }

		/// <summary>
		/// Get or set whether the entity prevents deletion of child entities.
		/// </summary>
		[DataMember]
		public bool PreventChildDeletes { get; set; }

		/// <summary>
		/// Get or set a copy of the object to be used when the entity is synched to the database.
		/// </summary>
		[DataMember]
		public GLNumber DBSynch { get; set; }

		/// <summary>
		/// Update the server-sync copy after the entity is saved.
		/// </summary>
		public void UpdateDBCopy ()
		{
			// Only snapshots the current values; Dirty is left as it is.
			DBSynch = this.Copy ();
		}

		/// <summary>
		/// Copy an object.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public GLNumber Copy ()
		{
			DTOs.GLNumberDTO dto = DTOs.GLNumberDTO.GetDTOFromDomainEntity (this);
			return DTOs.GLNumberDTO.GetDomainEntityFromDTO (dto);
		}

		/// <summary>
		/// Get a property from this object by its name.
		/// </summary>
		/// <param name="name">The name of the property.</param>
		/// <returns>The value of the property, or an empty string if the property could not be found (or any other exception occurs).</returns>
		public string GetPropByName (string name)
		{
			try
			{
				// GetProperty only finds public properties and matches case-sensitively, so the
				// account number is read as "GLNumber1". A null or ambiguous name throws, and the
				// catch returns an empty string.
				System.Reflection.PropertyInfo pi = this.GetType ().GetProperty (name);
				if (pi == null)
				{
					return string.Empty;
				}
				else
				{
					if ((pi.GetIndexParameters () != null) && (pi.GetIndexParameters ().Count () > 0))
					{
						return string.Empty;
					}
					else
					{
						object val = pi.GetValue (this, null);
						if (val == null)
						{
							return string.Empty;
						}
						else
						{
							// Formatted with the current culture, for example a DateTime or
							// Boolean? reads differently per culture. A null Active or
							// DonateAccount gives an empty string.
							return val.ToString ();
						}
					}
				}
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Set a property on this object by its name.
		/// </summary>
		/// <param name="name">The name of the property.</param>
		/// <param name="value">The new value of the property.</param>
		public void SetPropByName (string name, object value)
		{
			try
			{
				System.Reflection.PropertyInfo pi = this.GetType ().GetProperty (name);
				if (pi == null)
				{
					return;
				}
				else
				{
					if ((pi.GetIndexParameters () != null) && (pi.GetIndexParameters ().Count () > 0))
					{
						return;
					}
					else
					{
						// No type conversion is done, so the value must already match the
						// property's type. Any failure is swallowed, so the property stays
						// unchanged without notice. A successful set marks the entity Dirty.
						pi.SetValue (this, value);
					}
				}
			}
			catch
			{
				return;
			}
		}

		/// <summary>
		/// Clear the Dirty and ReallyDirty flags.
		/// </summary>
		public void ClearDirty ()
		{
			// ReallyDirty returns to null rather than false, keeping its unset state apart from an
			// explicit false.
			this.Dirty = false;
			this.ReallyDirty = null;
		}

		#endregion CORE LIB EXTENSIONS
		
		#region Static Methods
		/// <summary>
		/// Copies every stored scalar field through the setters, so the destination becomes Dirty
		/// and raises one PropertyChanged per field. InstanceID, DBSynch, PreventChildDeletes and
		/// the dirty flags are left as they were. A null source or destination throws
		/// NullReferenceException.
		/// </summary>
		public static void UpdateDomainEntity (GLNumber source, GLNumber destination)
		{
			destination.Id = source.Id;
			destination.Code = source.Code;
			destination.Description = source.Description;
			destination.GLNumber1 = source.GLNumber1;
			destination.Active = source.Active;
			destination.CreateByUserId = source.CreateByUserId;
			destination.CreateDate = source.CreateDate;
			destination.ModifyByUserId = source.ModifyByUserId;
			destination.ModifyDate = source.ModifyDate;
			destination.ReportCategory = source.ReportCategory;
			destination.DonateAccount = source.DonateAccount;
			destination.DonationName = source.DonationName;
			destination.Address1 = source.Address1;
			destination.Address2 = source.Address2;
			destination.City = source.City;
			destination.State = source.State;
			destination.Zip = source.Zip;
		}
		#endregion Static Methods

		#region Down Level Properties
		/// <summary>
		/// Object Constructor
		/// </summary>
		public GLNumber()
		{ 
			// InstanceID is a new Guid per object, independent of Id, so two loads of one row get
			// different values.
			this.InstanceID = Guid.NewGuid();
		}
		#region Properties
		[DataMember]
        public Int64 Id
        {
            get
            {
                return _id;
            }
			
            set
            {
                _id = value;
				this.OnPropertyChanged("Id");
            }
        }
		[DataMember]
        public String Code
        {
            get
            {
                return _code;
            }
			
            set
            {
                _code = value;
				this.OnPropertyChanged("Code");
            }
        }
		[DataMember]
        public String Description
        {
            get
            {
                return _description;
            }
			
            set
            {
                _description = value;
				this.OnPropertyChanged("Description");
            }
        }
		[DataMember]
        public String GLNumber1
        {
            get
            {
                return _gLNumber1;
            }
			
            set
            {
                _gLNumber1 = value;
				this.OnPropertyChanged("GLNumber1");
            }
        }
		[DataMember]
        public Boolean? Active
        {
            get
            {
                return _active;
            }
			
            set
            {
                _active = value;
				this.OnPropertyChanged("Active");
            }
        }
		[DataMember]
        public Int64 CreateByUserId
        {
            get
            {
                return _createByUserId;
            }
			
            set
            {
                _createByUserId = value;
				this.OnPropertyChanged("CreateByUserId");
            }
        }
		[DataMember]
        public DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
			
            set
            {
                _createDate = value;
				this.OnPropertyChanged("CreateDate");
            }
        }
		[DataMember]
        public Int64? ModifyByUserId
        {
            get
            {
                return _modifyByUserId;
            }
			
            set
            {
                _modifyByUserId = value;
				this.OnPropertyChanged("ModifyByUserId");
            }
        }
		[DataMember]
        public DateTime? ModifyDate
        {
            get
            {
                return _modifyDate;
            }
			
            set
            {
                _modifyDate = value;
				this.OnPropertyChanged("ModifyDate");
            }
        }
		[DataMember]
        public String ReportCategory
        {
            get
            {
                return _reportCategory;
            }
			
            set
            {
                _reportCategory = value;
				this.OnPropertyChanged("ReportCategory");
            }
        }
		[DataMember]
        public Boolean? DonateAccount
        {
            get
            {
                return _donateAccount;
            }
			
            set
            {
                _donateAccount = value;
				this.OnPropertyChanged("DonateAccount");
            }
        }
		[DataMember]
        public String DonationName
        {
            get
            {
                return _donationName;
            }
			
            set
            {
                _donationName = value;
				this.OnPropertyChanged("DonationName");
            }
        }
		[DataMember]
        public String Address1
        {
            get
            {
                return _address1;
            }
			
            set
            {
                _address1 = value;
				this.OnPropertyChanged("Address1");
            }
        }
		[DataMember]
        public String Address2
        {
            get
            {
                return _address2;
            }
			
            set
            {
                _address2 = value;
				this.OnPropertyChanged("Address2");
            }
        }
		[DataMember]
        public String City
        {
            get
            {
                return _city;
            }
			
            set
            {
                _city = value;
				this.OnPropertyChanged("City");
            }
        }
		[DataMember]
        public String State
        {
            get
            {
                return _state;
            }
			
            set
            {
                _state = value;
				this.OnPropertyChanged("State");
            }
        }
		[DataMember]
        public String Zip
        {
            get
            {
                return _zip;
            }
			
            set
            {
                _zip = value;
				this.OnPropertyChanged("Zip");
            }
        }		
		
				
		/// <summary>
		/// Get or set the Dirty flag.
		/// </summary>
		[DataMember]
		public bool Dirty
		{
			// Setting Dirty directly raises no PropertyChanged, so clearing it does not re-mark
			// the entity.
			get { return _dirty; }
			set { _dirty = value; }
		}

		/// <summary>
		/// Get or set the Really Dirty flag.
		/// </summary>
		[DataMember]
		public bool? ReallyDirty
		{
			get { return _reallyDirty; }
			set { _reallyDirty = value; }
		}

		#endregion Properties
		#region Data Elements

		private Int64 _id;
		private String _code;
		private String _description;
		private String _gLNumber1;
		private Boolean? _active;
		private Int64 _createByUserId;
		private DateTime _createDate;
		private Int64? _modifyByUserId;
		private DateTime? _modifyDate;
		private String _reportCategory;
		private Boolean? _donateAccount;
		private String _donationName;
		private String _address1;
		private String _address2;
		private String _city;
		private String _state;
		private String _zip;
		private bool _dirty = false;
		private bool? _reallyDirty = null;

		#endregion Data Elements

		#endregion Down Level Properties
		#region INotifyPropertyChanged Code

		/// <summary>
		/// Method Called when property changes
		/// </summary>
		/// <param name="propertyName">String containing property name</param>
		private void OnPropertyChanged(string propertyName) 
		{
 			// Marked Dirty on every setter call, even when the value does not change, and before
 			// the event so handlers see it as true.
 			this.Dirty = true;
			if (null != this.PropertyChanged)
			{
    			this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		#endregion INotifyPropertyChanged Code
		#region SERIALIZATION (able)

		/// <summary>
		/// Convert this object to an XML string.
		/// </summary>
		/// <returns>A string. :)</returns>
		public string ToXML ()
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse (this, this.GetType ());
		}

		/// <summary>
		///  Save this object as an XML string.
		/// </summary>
		/// <param name="file">The file to save to.</param>
		public void SaveToXML (string file)
		{
			string xml = this.ToXML ();
			// Writes to a temp file first so the target appears only with the complete text.
			// An existing target is deleted just before the move, since File.Move cannot overwrite.
			string tempFile = System.IO.Path.GetTempFileName ();
			System.IO.File.WriteAllText (tempFile, xml);
			if (System.IO.File.Exists (file))
			{
				System.IO.File.Delete (file);
			}
			System.IO.File.Move (tempFile, file);
			System.IO.File.Delete (tempFile);
		}

		/// <summary>
		/// Load an object from an XML string.
		/// </summary>
		/// <param name="xml">The XML string.</param>
		/// <returns>The object.</returns>
		public static GLNumber LoadXML (string xml)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<GLNumber> (xml);
		}

		/// <summary>
		/// Create an object from an XML string file.
		/// </summary>
		/// <param name="file">A file name.</param>
		/// <returns>An object.</returns>
		public static GLNumber LoadXMLFromFile (string file)
		{
			// ReadAllText detects the encoding from a byte-order mark, else UTF-8.
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<GLNumber> (System.IO.File.ReadAllText (file));
		}
		
		#endregion SERIALIZATION (able)
	}
}
