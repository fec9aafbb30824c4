/*
 * Keeps a named sequence counter as a serializable entity whose working value is the nullable
 * decimal BigSeq; the GetAndAdvance methods return the current value and move it forward. Each
 * persisted property setter goes through OnPropertyChanged, which sets Dirty and raises
 * PropertyChanged, so advancing the counter also marks the entity dirty. Copies are made by
 * converting to a SequenceNumberDTO and back, and UpdateDBCopy keeps one such copy in DBSynch.
 * Reflection helpers read and write properties by name, and XML helpers serialize through the
 * shared Serializer, writing files by way of a temporary file.
 */
namespace Jury.Domain.Entities
{

    #region SequenceNumber Declarations
    using System;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    #endregion  SequenceNumber Declarations

    [Serializable]
    public class SequenceNumber : INotifyPropertyChanged, ICoreLib
    {
        #region SequenceNumber Private Fields

        private long _id;
        private string _code;
        /// <summary>
        /// Of the counter methods below, none reads or writes this field; they all work only on
        /// _bigSeq.
        /// </summary>
        private long? _seqNumber;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        /// <summary>
        /// Backing value for every counter method; while it is null the counter cannot advance,
        /// because lifted arithmetic on null stays null.
        /// </summary>
        private decimal? _bigSeq;

        #endregion SequenceNumber Private Fields

        #region SequenceNumber Public Properties



        /// <summary>
        /// Set once in the constructor; its setter does not call OnPropertyChanged, so assigning it
        /// leaves Dirty unchanged.
        /// </summary>
        [DataMember]
        public System.Guid InstanceID { get; set; }

        [DataMember]
        public bool PreventChildDeletes { get; set; }

        [DataMember]
        public long Id
        {
            get { return this._id; }
            set
            {
                this._id = value;
                OnPropertyChanged("Id");
            }
        }

        [DataMember]
        public string Code
        {
            get { return this._code; }
            set
            {
                this._code = value;
                OnPropertyChanged("Code");
            }
        }

        [DataMember]
        public long? SeqNumber
        {
            get { return this._seqNumber; }
            set
            {
                this._seqNumber = value;
                OnPropertyChanged("SeqNumber");
            }
        }

        [DataMember]
        public long CreateByUserId
        {
            get { return this._createByUserId; }
            set
            {
                this._createByUserId = value;
                OnPropertyChanged("CreateByUserId");
            }
        }

        [DataMember]
        public DateTime CreateDate
        {
            get { return this._createDate; }
            set
            {
                this._createDate = value;
                OnPropertyChanged("CreateDate");
            }
        }

        [DataMember]
        public long? ModifyByUserId
        {
            get { return this._modifyByUserId; }
            set
            {
                this._modifyByUserId = value;
                OnPropertyChanged("ModifyByUserId");
            }
        }

        [DataMember]
        public DateTime? ModifyDate
        {
            get { return this._modifyDate; }
            set
            {
                this._modifyDate = value;
                OnPropertyChanged("ModifyDate");
            }
        }

        [DataMember]
        public decimal? BigSeq
        {
            get { return this._bigSeq; }
            set
            {
                this._bigSeq = value;
                OnPropertyChanged("BigSeq");
            }
        }

        // support for REALLY dirty objects
        private bool _dirty;

        /// <summary>
        /// Set to true by OnPropertyChanged on any property change; its own setter raises no event
        /// and does not mark anything.
        /// </summary>
        [DataMember]
        public bool Dirty
        {
            get { return this._dirty; }
            set { this._dirty = value; }
        }

        private bool? _reallyDirty;

        [DataMember]
        public bool? ReallyDirty
        {
            get { return this._reallyDirty; }
            set { this._reallyDirty = value; }
        }

        #endregion SequenceNumber Public Properties



        #region SequenceNumber Implementation of ICloneable

        public override string ToString()
        {
            // The number shown after SeqNumber= is taken from BigSeq, not from the SeqNumber
            // property; a null BigSeq prints as an empty string.
            string ReturnValue = "SequenceNumber: Id=" + this.Id.ToString() + " SeqNumber=" + this.BigSeq.ToString();

            return ReturnValue;
        }

        /// <summary>
        /// Copies this SequenceNumber without setting any of the propertyies named *ID
        /// as well as anything with a name *_Id
        /// </summary>
        /// <returns>a copy of this object without setting any of the propertyies named *ID>
        /// as well as anything with a name *_Id</returns>
        public SequenceNumber CopyWithoutIDs()
        {
            SequenceNumber Copy = this.Copy();
            // Assigning Id goes through OnPropertyChanged, so the returned copy is marked Dirty.
            Copy.Id = 0;

            return Copy;
        }

        public decimal GetAndAdvanceLargeSequenceNumber()
        {
            decimal ret = 0;
            // A null BigSeq yields 0 here, and the increment below leaves it null, so each later
            // call also returns 0.
            if (this.BigSeq != null)
                ret = (decimal)this.BigSeq;

            // Runs after the current value is captured, so the caller gets the value before the
            // step: BigSeq 5 returns 5 and leaves 6.
            this.BigSeq++;

            return ret;
        }

        public long GetAndAdvanceSequenceNumber()
        {
            long ret = 0;
            // The explicit decimal-to-long cast drops any fraction and throws OverflowException
            // when BigSeq is outside the long range.
            if (this.BigSeq != null)
                ret = (long)this.BigSeq;

            this.BigSeq = this.BigSeq + 1;

            return ret;
        }

        /// <summary>
        /// Reserves a block of cnt numbers and returns its first one: BigSeq 10 with cnt 5 returns
        /// 10 and leaves 15, so the caller owns 10 through 14. A cnt of 0 returns the current value
        /// without moving it but still marks the entity dirty.
        /// </summary>
        public long GetAndAdvanceSequenceNumber(int cnt)
        {
            long ret = 0;
            if (this.BigSeq != null)
                ret = (long)this.BigSeq;

            this.BigSeq = this.BigSeq + cnt;

            return ret;
        }


        /// <summary>
        /// Replaces only BigSeq; the int widens to decimal and SeqNumber keeps its old value.
        /// </summary>
        public void SetSequenceNumber(int number)
        {
            this.BigSeq = number;
        }

        /// <summary>
        /// Reads the counter without advancing it, giving 0 when BigSeq is null.
        /// </summary>
        public long GetCurrentSequenceNumber()
        {
            long ret = 0;
            if (this.BigSeq != null)
                ret = (long)this.BigSeq;
            return ret;
        }


        // factory method to populate a domain entity
        public static SequenceNumber CreateNew()
        {
            SequenceNumber rc = new SequenceNumber();
            // Both counters start at 0 rather than null so the GetAndAdvance methods can move
            // BigSeq forward; these assignments also leave the new entity Dirty.
            rc.SeqNumber = 0;
            rc.BigSeq = 0;
            return rc;
        }

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler
            PropertyChanged;

        #endregion

        /// <summary>
        /// This is used for reconcilliation of Local and Remote Databases.
        /// It stores a copy of the state of the entity that is assumed yet
        /// to have been updated in a remote database.
        /// This is part of Jury's convention to keep a Copy of any entity, for
        /// each remote database.
        /// Remote databases have their own entity.
        /// </summary>
        [DataMember]
        public SequenceNumber DBSynch { get; set; }

        public void UpdateDBCopy()
        {
            // Keeps a snapshot of the present state in DBSynch; later changes to this entity do
            // not alter that snapshot's properties through this call.
            this.DBSynch = this.Copy();
        }

        public SequenceNumber Copy()
        {
            DTOs.SequenceNumberDTO DTO = DTOs.SequenceNumberDTO.GetDTOFromDomainEntity(this);
            return DTOs.SequenceNumberDTO.GetDomainEntityFromDTO(DTO);
        }

        public string GetPropByName(string name)
        {
            try
            {
                // GetProperty throws when the name matches more than one property; the catch below
                // turns that into an empty string.
                System.Reflection.PropertyInfo PI = GetType().GetProperty(name);
                if (PI == null)
                {
                    // An empty result looks the same for an unknown name, an indexed property, a
                    // null value and a failed read.
                    return string.Empty;
                }

                var objIndices = PI.GetIndexParameters();
                if (objIndices != null && objIndices.Count() > 0)
                {
                    return string.Empty;
                }

                object o = PI.GetValue(this, null);
                if (o == null)
                {
                    return string.Empty;
                }
                return o.ToString();
            }

            catch
            {
                return string.Empty;
            }
        }



        public void SetPropByName(string name, object value)
        {
            try
            {
                System.Reflection.PropertyInfo PI = GetType().GetProperty(name);
                if (PI == null)
                {
                    return;
                }
                var objIndices = PI.GetIndexParameters();
                if (objIndices != null && objIndices.Count() > 0)
                {
                    return;
                }


                // A value whose type does not fit the property makes SetValue throw; the empty
                // catch below swallows that, so a failed set is silent.
                PI.SetValue(this, value);

                return;
            }

            catch
            {

            }
        }

        public void ClearDirty()
        {
            this.Dirty = false;
            // Null is the reset state for ReallyDirty, distinct from false.
            this.ReallyDirty = null;
        }

        // Update Method that can be used
        // to do a shallow update the destination from the Source
        public static void UpdateDomainEntity(SequenceNumber source, SequenceNumber destination)
        {
            // Copies the eight persisted fields only; InstanceID, PreventChildDeletes, Dirty,
            // ReallyDirty and DBSynch of the destination stay as they were, and each assignment
            // marks the destination dirty. A null source or destination throws
            // NullReferenceException.
            destination.Id = source.Id;
            destination.Code = source.Code;
            destination.SeqNumber = source.SeqNumber;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.BigSeq = source.BigSeq;

        }
        #endregion SequenceNumber Implementation of ICloneable


        #region XML Helpers
        private void OnPropertyChanged(string propertyName)
        {
            // Dirty is set before the event is raised, so handlers already see the entity as
            // dirty.
            this.Dirty = true; // a Change is simply a Change ( ed note: with additional context we may be able to commit this change)
            if (PropertyChanged != null)
                PropertyChanged(this, new
                PropertyChangedEventArgs(propertyName));
        }


        public string ToXML()
        {
            // Passes the runtime type so the serializer works on the actual class of the instance.
            string XML = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
            return XML;
        }

        public void SaveToXML(string file)
        {
            string XML = this.ToXML();

            // write to a temp file
            String path = System.IO.Path.GetTempFileName();

            // The full XML goes to the temporary file first, so a failed write leaves the target
            // file as it was.
            System.IO.File.WriteAllText(path, XML);

            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);

            // Move needs the target to be absent, which is why any existing file is deleted just
            // before.
            System.IO.File.Move(path, file);
            // The move has already taken the temporary file away; File.Delete does not throw for a
            // file that does not exist.
            System.IO.File.Delete(path);
        }

        public static SequenceNumber LoadXML(string xml)
        {
            SequenceNumber temp = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<SequenceNumber>(xml);

            return temp;
        }

        public static SequenceNumber LoadXMLFromFile(string file)
        {
            // Reads the whole file into memory before deserializing it.
            return LoadXML(System.IO.File.ReadAllText(file));
        }


        #endregion XML Helpers

        public SequenceNumber() // this is the Default Constructor on the POC -- with invisible construtor functionality
        {
            // set the Instance ID.... this is used by the collection to know
            // what the base is that was orignally loaded from the Database
            this.InstanceID = Guid.NewGuid();
        }
    }
}
