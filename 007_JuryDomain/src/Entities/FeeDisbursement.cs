/*
 * Holds one fee line of a fee calculation, with its formula inputs, amounts, date window and
 * display flags. It also tracks changes so a caller can tell whether the entity needs saving.
 * Every tracked setter stores its value and then calls OnPropertyChanged, which marks the entity
 * Dirty and raises PropertyChanged. ClearDirty resets those flags, typically together with
 * UpdateDBCopy after a save. Copy, CopyWithoutIDs and UpdateDBCopy all build new instances by a
 * round trip through FeeDisbursementDTO. XML conversion is delegated to the shared Serializer, and
 * GetPropByName and SetPropByName give string-keyed access through reflection.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Jury.Infrastructure.CrossCutting.Utilities;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// VariableType is implemented explicitly for IFeeDetail further down, so callers using the
    /// interface see the enum form and callers using the class see the raw Int32.
    /// </summary>
    public class FeeDisbursement : ExpressMath.IFeeDetail, INotifyPropertyChanged, ICoreLib
    {
		#region TYPES and STRUCTURES
		// none
		#endregion

		public Domain.Entities.GLNumber GL { get; set; }
		
        #region Entity Helpers

		/// <summary>
		/// Generate a human-readable description of this entity's contents.
		/// </summary>
		/// <returns>A string.</returns>
        public override string ToString ()
        {
            // Shows OverridenAmount whatever the Overriden flag says, formatted as currency for
            // the current culture. For example, Id 7, VariableName "X" and 12.5 under an en-US
            // culture give "FeeDisbursement Fee(7) : X  $12.50".
            return "FeeDisbursement Fee(" + Id.ToString () + ") : " + VariableName + "  " + OverridenAmount.ToString ("c");
        }

		/// <summary>
		/// Copy this entity to a new object.
		/// </summary>
		/// <returns>A copy of the entity, but without any key id's.</returns>
        public FeeDisbursement CopyWithoutIDs ()
        {
			// The copy comes from the DTO round trip, so this instance is left untouched.
			FeeDisbursement copyWithoutIDs = this.Copy ();
            // Only the entity's own key is reset; FeeId and GLNumberId keep pointing at the same
            // parent rows. Assigning Id goes through its setter, so the returned copy is marked
            // Dirty.
            copyWithoutIDs.Id = 0;
            return copyWithoutIDs;
        }

        /// <summary>
        /// Create a new fee disbursement object, and initialze it to empty/default values.
        /// </summary>
        /// <returns>The new fee disbursement.</returns>
        public static FeeDisbursement CreateNew()
        {
            FeeDisbursement newFeeDisbursement = new FeeDisbursement();
						
            // Every value is assigned through its setter, so the returned entity already has Dirty
            // set to true, unlike one made with the bare constructor. ReportCategory, FeeId,
            // GLNumberId and the create and modify audit fields are not touched and keep their
            // type defaults, so ReportCategory stays null.
            newFeeDisbursement.AddToTotal = false;
            newFeeDisbursement.BaseValue = 0;
            newFeeDisbursement.CalcBasedOn = "";
            newFeeDisbursement.CalculatedAmount = 0;
            newFeeDisbursement.CalculationDetail = "";
            // DateVariable and StartDate share the same fixed default, and EndDate gets a later
            // one, so a new entity covers a wide date window until it is narrowed.
            newFeeDisbursement.DateVariable = new DateTime(2000, 1, 1);
            newFeeDisbursement.Disburse = false;
            newFeeDisbursement.DisplayOrder = 0;
            newFeeDisbursement.EndDate = new DateTime(2100, 1, 1);
            newFeeDisbursement.FormulaFunction = "";
            newFeeDisbursement.MaxAmount = 0;
            newFeeDisbursement.MinAmount = 0;
            newFeeDisbursement.Overriden = false;
            newFeeDisbursement.OverridenAmount = 0;
            newFeeDisbursement.ShowToUser = false;
            newFeeDisbursement.StartDate = new DateTime(2000, 1, 1);
            newFeeDisbursement.VariableName = "";
            newFeeDisbursement.VariableType = 0;
            return newFeeDisbursement;
        }
		
		/// <summary>
		/// Casts the stored Int32 without a range check, so a number with no matching
		/// FeeVariableType member still converts. The empty setter means assignments made through
		/// the interface are discarded; only the class property changes the stored value.
		/// </summary>
		[IgnoreDataMember]
		ExpressMath.FeeVariableType ExpressMath.IFeeDetail.VariableType
		{
			get { return (ExpressMath.FeeVariableType)VariableType; }
			set { }
		}

		#endregion Entity Helpers
		#region INotifyPropertyChanged Code
		
		/// <summary>
		/// Raised only by OnPropertyChanged, so it fires for the tracked data properties and not
		/// for Dirty, ReallyDirty, InstanceID, DBSynch, GL, Fee or the other auto-properties.
		/// </summary>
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
		public FeeDisbursement DBSynch { get; set; }

		/// <summary>
		/// Update the server-sync copy after the entity is saved.
		/// </summary>
		public void UpdateDBCopy ()
		{
			// Replaces the snapshot with a fresh Copy. Call it after a successful save, usually
			// alongside ClearDirty, so DBSynch reflects what the database now holds.
			DBSynch = this.Copy ();
		}

		/// <summary>
		/// Copy an object.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public FeeDisbursement Copy ()
		{
			// The copy contains only what these two DTO conversions carry across, and it gets a
			// new InstanceID from the constructor.
			DTOs.FeeDisbursementDTO dto = DTOs.FeeDisbursementDTO.GetDTOFromDomainEntity (this);
			return DTOs.FeeDisbursementDTO.GetDomainEntityFromDTO (dto);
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
				// GetProperty is case-sensitive and looks only at public instance properties, so
				// "id" misses Id and yields an empty string. An ambiguous or null name throws, and
				// the catch below turns that into an empty string as well.
				System.Reflection.PropertyInfo pi = this.GetType ().GetProperty (name);
				if (pi == null)
				{
					return string.Empty;
				}
				else
				{
					// Indexers need arguments that this method cannot supply, so they are refused;
					// an ordinary property returns an empty index array and passes this check.
					if ((pi.GetIndexParameters () != null) && (pi.GetIndexParameters ().Count () > 0))
					{
						return string.Empty;
					}
					else
					{
						// A null value, such as FeeId when no fee is linked, returns an empty
						// string just like a missing property. Callers therefore cannot tell the
						// two cases apart.
						object val = pi.GetValue (this, null);
						if (val == null)
						{
							return string.Empty;
						}
						else
						{
							// Uses the value's own ToString, so numbers and dates follow the
							// current culture: OverridenAmount 12.5 returns "12.5", not the
							// currency form used by ToString above.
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
						// SetValue does not convert types, so passing an int 5 for the Int64 Id
						// throws ArgumentException. The catch then swallows it and the property is
						// left unchanged. A successful set runs the property's setter, which marks
						// the entity Dirty.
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
			// Resets both flags to their construction values; this is the only shown code that
			// puts ReallyDirty back to null.
			this.Dirty = false;
			this.ReallyDirty = null;
		}

		#endregion CORE LIB EXTENSIONS
		
		#region Static Methods
		/// <summary>
		/// Copies only the persisted data columns. GL, Fee, InstanceID, DBSynch, SkipSaveFee,
		/// PreventChildDeletes and the dirty flags of the destination are left as they were. Each
		/// assignment goes through a tracked setter, so the destination ends up Dirty and raises
		/// one PropertyChanged per field. A null source or destination throws
		/// NullReferenceException on the first line.
		/// </summary>
		public static void UpdateDomainEntity (FeeDisbursement source, FeeDisbursement destination)
		{
			destination.Id = source.Id;
			destination.FeeId = source.FeeId;
			destination.GLNumberId = source.GLNumberId;
			destination.StartDate = source.StartDate;
			destination.EndDate = source.EndDate;
			destination.CreateByUserId = source.CreateByUserId;
			destination.CreateDate = source.CreateDate;
			destination.ModifyByUserId = source.ModifyByUserId;
			destination.ModifyDate = source.ModifyDate;
			destination.VariableName = source.VariableName;
			destination.BaseValue = source.BaseValue;
			destination.DateVariable = source.DateVariable;
			destination.FormulaFunction = source.FormulaFunction;
			destination.CalcBasedOn = source.CalcBasedOn;
			destination.VariableType = source.VariableType;
			destination.CalculatedAmount = source.CalculatedAmount;
			destination.OverridenAmount = source.OverridenAmount;
			destination.Overriden = source.Overriden;
			destination.MinAmount = source.MinAmount;
			destination.MaxAmount = source.MaxAmount;
			destination.AddToTotal = source.AddToTotal;
			destination.Disburse = source.Disburse;
			destination.ShowToUser = source.ShowToUser;
			destination.DisplayOrder = source.DisplayOrder;
			destination.CalculationDetail = source.CalculationDetail;
			destination.ReportCategory = source.ReportCategory;
		}
		#endregion Static Methods

		#region Down Level Properties
		/// <summary>
		/// Object Constructor
		/// </summary>
		public FeeDisbursement()
		{ 
			// InstanceID is an auto-property, so this assignment does not mark the new entity
			// Dirty.
			this.InstanceID = Guid.NewGuid();
		}
		#region Properties
		/// <summary>
		/// Each property in this region follows the same pattern: store the value, then notify. The
		/// setters never compare old and new values, so assigning the current value again still
		/// sets Dirty and raises PropertyChanged.
		/// </summary>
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
        public Int64? FeeId
        {
            get
            {
                return _feeId;
            }
			
            set
            {
                _feeId = value;
				this.OnPropertyChanged("FeeId");
            }
        }
		[DataMember]
        public Int64? GLNumberId
        {
            get
            {
                return _gLNumberId;
            }
			
            set
            {
                _gLNumberId = value;
				this.OnPropertyChanged("GLNumberId");
            }
        }
		[DataMember]
        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }
			
            set
            {
                _startDate = value;
				this.OnPropertyChanged("StartDate");
            }
        }
		[DataMember]
        public DateTime EndDate
        {
            get
            {
                return _endDate;
            }
			
            set
            {
                _endDate = value;
				this.OnPropertyChanged("EndDate");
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
        public String VariableName
        {
            get
            {
                return _variableName;
            }
			
            set
            {
                _variableName = value;
				this.OnPropertyChanged("VariableName");
            }
        }
		[DataMember]
        public Decimal BaseValue
        {
            get
            {
                return _baseValue;
            }
			
            set
            {
                _baseValue = value;
				this.OnPropertyChanged("BaseValue");
            }
        }
		[DataMember]
        public DateTime DateVariable
        {
            get
            {
                return _dateVariable;
            }
			
            set
            {
                _dateVariable = value;
				this.OnPropertyChanged("DateVariable");
            }
        }
		[DataMember]
        public String FormulaFunction
        {
            get
            {
                return _formulaFunction;
            }
			
            set
            {
                _formulaFunction = value;
				this.OnPropertyChanged("FormulaFunction");
            }
        }
		[DataMember]
        public String CalcBasedOn
        {
            get
            {
                return _calcBasedOn;
            }
			
            set
            {
                _calcBasedOn = value;
				this.OnPropertyChanged("CalcBasedOn");
            }
        }
		/// <summary>
		/// Stored as a plain Int32 with no validation; the explicit IFeeDetail property above
		/// reinterprets it as FeeVariableType.
		/// </summary>
		[DataMember]
        public Int32 VariableType
        {
            get
            {
                return _variableType;
            }
			
            set
            {
                _variableType = value;
				this.OnPropertyChanged("VariableType");
            }
        }
		[DataMember]
        public Decimal CalculatedAmount
        {
            get
            {
                return _calculatedAmount;
            }
			
            set
            {
                _calculatedAmount = value;
				this.OnPropertyChanged("CalculatedAmount");
            }
        }
		[DataMember]
        public Decimal OverridenAmount
        {
            get
            {
                return _overridenAmount;
            }
			
            set
            {
                _overridenAmount = value;
				this.OnPropertyChanged("OverridenAmount");
            }
        }
		[DataMember]
        public Boolean Overriden
        {
            get
            {
                return _overriden;
            }
			
            set
            {
                _overriden = value;
				this.OnPropertyChanged("Overriden");
            }
        }
		[DataMember]
        public Decimal MinAmount
        {
            get
            {
                return _minAmount;
            }
			
            set
            {
                _minAmount = value;
				this.OnPropertyChanged("MinAmount");
            }
        }
		[DataMember]
        public Decimal MaxAmount
        {
            get
            {
                return _maxAmount;
            }
			
            set
            {
                _maxAmount = value;
				this.OnPropertyChanged("MaxAmount");
            }
        }
		[DataMember]
        public Boolean AddToTotal
        {
            get
            {
                return _addToTotal;
            }
			
            set
            {
                _addToTotal = value;
				this.OnPropertyChanged("AddToTotal");
            }
        }
		[DataMember]
        public Boolean Disburse
        {
            get
            {
                return _disburse;
            }
			
            set
            {
                _disburse = value;
				this.OnPropertyChanged("Disburse");
            }
        }
		[DataMember]
        public Boolean ShowToUser
        {
            get
            {
                return _showToUser;
            }
			
            set
            {
                _showToUser = value;
				this.OnPropertyChanged("ShowToUser");
            }
        }
		[DataMember]
        public Int32 DisplayOrder
        {
            get
            {
                return _displayOrder;
            }
			
            set
            {
                _displayOrder = value;
				this.OnPropertyChanged("DisplayOrder");
            }
        }
		[DataMember]
        public String CalculationDetail
        {
            get
            {
                return _calculationDetail;
            }
			
            set
            {
                _calculationDetail = value;
				this.OnPropertyChanged("CalculationDetail");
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
		
		[IgnoreDataMember]
		[DataMember]
		public virtual Jury.Domain.Entities.Fee Fee { get; set; }

		/// <summary>
		/// Get or set whether to skip saving this object's parent fee.
		/// </summary>
		[DataMember]
		public bool SkipSaveFee { get; set; }
		
				
		/// <summary>
		/// Get or set the Dirty flag.
		/// </summary>
		[DataMember]
		public bool Dirty
		{
			// Writes the field directly without raising PropertyChanged. This lets
			// OnPropertyChanged and ClearDirty set it without recursing or notifying listeners.
			get { return _dirty; }
			set { _dirty = value; }
		}

		/// <summary>
		/// Get or set the Really Dirty flag.
		/// </summary>
		[DataMember]
		public bool? ReallyDirty
		{
			// Three-state: null is the value after construction and after ClearDirty, and no shown
			// code sets it to true or false apart from this setter.
			get { return _reallyDirty; }
			set { _reallyDirty = value; }
		}

		#endregion Properties
		#region Data Elements

		/// <summary>
		/// These backing fields are read and written only by their own property accessors, so every
		/// change in this class passes through OnPropertyChanged.
		/// </summary>
		private Int64 _id;
		private Int64? _feeId;
		private Int64? _gLNumberId;
		private DateTime _startDate;
		private DateTime _endDate;
		private Int64 _createByUserId;
		private DateTime _createDate;
		private Int64? _modifyByUserId;
		private DateTime? _modifyDate;
		private String _variableName;
		private Decimal _baseValue;
		private DateTime _dateVariable;
		private String _formulaFunction;
		private String _calcBasedOn;
		private Int32 _variableType;
		private Decimal _calculatedAmount;
		private Decimal _overridenAmount;
		private Boolean _overriden;
		private Decimal _minAmount;
		private Decimal _maxAmount;
		private Boolean _addToTotal;
		private Boolean _disburse;
		private Boolean _showToUser;
		private Int32 _displayOrder;
		private String _calculationDetail;
		private String _reportCategory;
		/// <summary>
		/// Starts false, so a freshly constructed entity counts as unchanged until a tracked setter
		/// runs.
		/// </summary>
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
 			// Dirty is set before the event is raised, so handlers already see the entity as
 			// changed.
 			this.Dirty = true;
			// With no subscribers, the only effect of a change is the Dirty flag.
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
			// Passes the runtime type, so an instance of a derived class is serialized as that
			// derived type.
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse (this, this.GetType ());
		}

		/// <summary>
		///  Save this object as an XML string.
		/// </summary>
		/// <param name="file">The file to save to.</param>
		public void SaveToXML (string file)
		{
			string xml = this.ToXML ();
			// The XML is written to a temp file first and then copied to the target, replacing
			// any existing file there. The temp file is removed afterwards.
			string tempFile = System.IO.Path.GetTempFileName ();
			// Exceptions from the write or the copy still propagate to the caller; the finally
			// block only guarantees the cleanup.
			try
			{
				System.IO.File.WriteAllText (tempFile, xml);
				// The final argument allows an existing file at the target path to be overwritten.
				System.IO.File.Copy (tempFile, file, true);
			}
			finally
			{
				System.IO.File.Delete (tempFile);
			}
		}

		/// <summary>
		/// Load an object from an XML string.
		/// </summary>
		/// <param name="xml">The XML string.</param>
		/// <returns>The object.</returns>
		public static FeeDisbursement LoadXML (string xml)
		{
			// Returns whatever the shared Serializer produces for the text; this method adds no
			// validation or error handling of its own.
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<FeeDisbursement> (xml);
		}

		/// <summary>
		/// Create an object from an XML string file.
		/// </summary>
		/// <param name="file">A file name.</param>
		/// <returns>An object.</returns>
		public static FeeDisbursement LoadXMLFromFile (string file)
		{
			// Reads the whole file into memory first; a missing or unreadable file throws from
			// ReadAllText before any deserialization starts.
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<FeeDisbursement> (System.IO.File.ReadAllText (file));
		}
		
		#endregion SERIALIZATION (able)
	}
}
