/*
 * Holds one record of address input and lookup results with change tracking: each setter from Id
 * through DPVError stores its backing field, sets Dirty and raises PropertyChanged, while
 * ClearDirty resets the flags. Three CreateNew overloads build a record from a pool juror or from
 * one of two lookup result types. UpdateDomainEntity copies the persisted values between
 * instances, and Copy builds an instance by converting to AddressCheckDTO and back; UpdateDBCopy
 * keeps that result in DBSynch. GetPropByName and SetPropByName give name-based reflection access
 * that swallows failures, while ToXML, SaveToXML and the LoadXML methods move the record to and
 * from XML through the shared Serializer.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Jury.Domain.DTOs;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Change notification goes through the single PropertyChanged event. Dirty and ReallyDirty are
    /// the only backed properties whose setters neither notify nor mark the record dirty, so
    /// resetting them never re-dirties the record.
    /// </summary>
    public class AddressCheck : INotifyPropertyChanged, ICoreLib
    {
        /// <summary>
        /// Assigned a fresh Guid by the constructor. As an auto-property it is outside change
        /// tracking, and UpdateDomainEntity does not copy it, so copying data between instances
        /// leaves each one's InstanceID in place.
        /// </summary>
        [DataMember]
        public Guid InstanceID
        { get; set; }

        /// <summary>
        /// Plain auto-property outside change tracking; setting it does not mark the record Dirty,
        /// and UpdateDomainEntity does not copy it.
        /// </summary>
        [DataMember]
        public Boolean PreventChildDeletes
        { get; set; }

        /// <summary>
        /// Holds whatever Copy returned at the last UpdateDBCopy call. The notifying setters never
        /// touch it, so it does not follow later edits to this record until UpdateDBCopy runs
        /// again.
        /// </summary>
        [DataMember]
        public AddressCheck DBSynch
        { get; set; }


        /// <summary>
        /// Each call replaces the previous snapshot with a new result of Copy, so DBSynch reflects
        /// the record's values at the moment of the call, not at construction.
        /// </summary>
        public void UpdateDBCopy()
        {
            DBSynch = Copy();
        }

        /// <summary>
        /// The result is built by a round trip through AddressCheckDTO: GetDTOFromDomainEntity
        /// reads this record and GetDomainEntityFromDTO builds the returned entity, so only what
        /// those two conversions carry reaches the result.
        /// </summary>
        public AddressCheck Copy()
        {
            AddressCheckDTO dto = AddressCheckDTO.GetDTOFromDomainEntity(this);
            return AddressCheckDTO.GetDomainEntityFromDTO(dto);
        }

        /// <summary>
        /// Looks up a public property by exact name through reflection and returns its value as
        /// text. Every failure path gives string.Empty: an unknown name, an indexed property, a
        /// null value, or any exception from the lookup or the getter. For example, with JobStatus
        /// set to 0, GetPropByName("JobStatus") returns "0", while with JobStatus null it returns
        /// "", the same as for a misspelled name, so a caller cannot tell these cases apart.
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                // GetProperty(string) matches case-sensitively and searches public members only,
                // so "jobstatus" or a field name such as "_jobStatus" yields null and takes the
                // empty-string return.
                var p = GetType().GetProperty(name);
                if (p == null)
                {
                    return string.Empty;
                }

                // An indexer needs arguments that GetValue(this, null) cannot supply, so it is
                // turned away here instead of being left to throw.
                var indexParameters = p.GetIndexParameters();
                if (indexParameters?.Count() > 0)
                {
                    return string.Empty;
                }

                // A nullable property without a value, such as an unset ModifyDate, comes back
                // from GetValue as null and takes the empty-string branch. Non-null values go
                // through ToString, so dates and numbers follow the current culture's formatting.
                object v = p.GetValue(this, null);
                if(v == null) { return string.Empty; }
                return v.ToString();

            }
            catch
            {
                // Reflection wraps an exception thrown inside a getter in a
                // TargetInvocationException. That exception is caught here along with any thrown
                // by GetProperty itself.
                return string.Empty;
            }
        }

        /// <summary>
        /// Assigns through the property's public setter, so a successful set on a data property
        /// marks the record Dirty and raises PropertyChanged just as a direct assignment would. No
        /// conversion takes place: the value must already fit the property's type, so passing the
        /// string "5" for Id fails. Unknown names, indexers, read-only properties such as
        /// LineAddress and type mismatches all return silently, and the caller has no way to detect
        /// them.
        /// </summary>
        public void SetPropByName(string name, object value)
        {
            try
            {
                var p = GetType().GetProperty(name);
                if (p == null)
                {
                    return;
                }

                var indexParameters = p.GetIndexParameters();
                if (indexParameters?.Count() > 0)
                {
                    return;
                }

                // SetValue invokes the setter, so OnPropertyChanged and any attached
                // PropertyChanged handler run synchronously before this call returns.
                p.SetValue(this, value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets both tracking flags without changing any data value or raising PropertyChanged,
        /// because the Dirty and ReallyDirty setters bypass OnPropertyChanged. ReallyDirty goes
        /// back to null rather than false, so after this call it reads as unset.
        /// </summary>
        public void ClearDirty()
        {
            Dirty = false;
            ReallyDirty = null;
        }

        /// <summary>
        /// Copies the persisted values from source onto destination one property at a time through
        /// the public setters. Destination therefore ends with Dirty set to true and raises one
        /// PropertyChanged per assignment, even when a value is unchanged. InstanceID,
        /// PreventChildDeletes, DBSynch, Dirty and ReallyDirty are not copied and keep their
        /// destination values. A null source or destination throws NullReferenceException on the
        /// first assignment.
        /// </summary>
        public static void UpdateDomainEntity(AddressCheck source, AddressCheck destination)
        {
            destination.Id = source.Id;
            destination.JurorID = source.JurorID;
            destination.PoolJurorID = source.PoolJurorID;
            destination.JobStatus = source.JobStatus;
            destination.JobError = source.JobError;
            destination.JobID = source.JobID;
            destination.InputName = source.InputName;
            destination.InputAddress1 = source.InputAddress1;
            destination.InputAddress2 = source.InputAddress2;
            destination.InputCity = source.InputCity;
            destination.InputState = source.InputState;
            destination.InputZip = source.InputZip;
            destination.StandardizedAddress1 = source.StandardizedAddress1;
            destination.StandardizedAddress2 = source.StandardizedAddress2;
            destination.StandardizedCity = source.StandardizedCity;
            destination.StandardizedState = source.StandardizedState;
            destination.StandardizedZip = source.StandardizedZip;
            destination.StandardizedUSPSFootNotes = source.StandardizedUSPSFootNotes;
            destination.NCOAMatchName = source.NCOAMatchName;
            destination.NCOAMatchAddress1 = source.NCOAMatchAddress1;
            destination.NCOAMatchAddress2 = source.NCOAMatchAddress2;
            destination.NCOAMatchCity = source.NCOAMatchCity;
            destination.NCOAMatchState = source.NCOAMatchState;
            destination.NCOAMatchZip = source.NCOAMatchZip;
            destination.NCOAMatchCarrierRoute = source.NCOAMatchCarrierRoute;
            destination.NCOAMatchBarcodeDigits = source.NCOAMatchBarcodeDigits;
            destination.NCOAMatchCOAFound = source.NCOAMatchCOAFound;
            destination.NCOAReturnCode = source.NCOAReturnCode;
            destination.NCOAReturnCodeDesc = source.NCOAReturnCodeDesc;
            destination.NCOAExtendedReturnCodes = source.NCOAExtendedReturnCodes;
            destination.DiagnosticsReliability = source.DiagnosticsReliability;
            destination.DiagnosticsServiceFlags = source.DiagnosticsServiceFlags;
            destination.DiagnosticsDiscountCode = source.DiagnosticsDiscountCode;
            destination.DiagnosticsDiscountDescription = source.DiagnosticsDiscountDescription;
            destination.DiagnosticsStatusCode = source.DiagnosticsStatusCode;
            destination.DiagnosticsStatusDescription = source.DiagnosticsStatusDescription;
            destination.DiagnosticsStatusLongDescription = source.DiagnosticsStatusLongDescription;
            destination.AddressResultType = source.AddressResultType;
            destination.ErrorType = source.ErrorType;
            destination.ErrorTypeCode = source.ErrorTypeCode;
            destination.ErrorDesc = source.ErrorDesc;
            destination.ErrorDescCode = source.ErrorDescCode;
            destination.ErrorDescription = source.ErrorDescription;
            // The audit fields are copied as well, so destination takes over the creator, creation
            // date, modifier and modify date of source instead of keeping its own.
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.DPVAddress1 = source.DPVAddress1;
            destination.DPVAddress2 = source.DPVAddress2;
            destination.DPVCity = source.DPVCity;
            destination.DPVState = source.DPVState;
            destination.DPVZip = source.DPVZip;
            destination.DPVBarcodeDigits = source.DPVBarcodeDigits;
            destination.CarrierRoute = source.CarrierRoute;
            destination.CongressCode = source.CongressCode;
            destination.CountyCode = source.CountyCode;
            destination.CountyName = source.CountyName;
            destination.FragmentHouse = source.FragmentHouse;
            destination.FragmentPreDir = source.FragmentPreDir;
            destination.FragmentStreet = source.FragmentStreet;
            destination.FragmentSuffix = source.FragmentSuffix;
            destination.FragmentPostDir = source.FragmentPostDir;
            destination.FragmentUnit = source.FragmentUnit;
            destination.Fragment = source.Fragment;
            destination.FragmentPMBPrefix = source.FragmentPMBPrefix;
            destination.FragmentPMBNumber = source.FragmentPMBNumber;
            destination.DPV = source.DPV;
            destination.DPVDesc = source.DPVDesc;
            destination.DPVNotes = source.DPVNotes;
            destination.DPVNotesDesc = source.DPVNotesDesc;
            destination.Corrections = source.Corrections;
            destination.CorrectionsDesc = source.CorrectionsDesc;
            destination.Debug = source.Debug;
            destination.DPVErrorType = source.DPVErrorType;
            destination.DPVErrorTypeCode = source.DPVErrorTypeCode;
            destination.DPVErrorDesc = source.DPVErrorDesc;
            destination.DPVErrorDescCode = source.DPVErrorDescCode;
            destination.DPVErrorDescription = source.DPVErrorDescription;
            destination.DPVStatus = source.DPVStatus;
            destination.DPVError = source.DPVError;
        }

        /// <summary>
        /// Only InstanceID is initialised here. Every backed field starts at its type default (0,
        /// null or DateTime.MinValue), and Dirty starts false because no setter has run yet.
        /// </summary>
        public AddressCheck()
        {
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// Backing fields for the notifying properties below. Code in this class that assigns a
        /// field directly, rather than its property, bypasses OnPropertyChanged, leaves Dirty
        /// unchanged and raises no event.
        /// </summary>
        private System.Int64 _id;
        private System.Int64? _jurorID;
        private System.Int64? _poolJurorID;
        private System.Int32? _jobStatus;
        private System.String _jobError;
        private System.String _jobID;
        private System.String _inputName;
        private System.String _inputAddress1;
        private System.String _inputAddress2;
        private System.String _inputCity;
        private System.String _inputState;
        private System.String _inputZip;
        private System.String _standardizedAddress1;
        private System.String _standardizedAddress2;
        private System.String _standardizedCity;
        private System.String _standardizedState;
        private System.String _standardizedZip;
        private System.String _standardizedUSPSFootNotes;
        private System.String _nCOAMatchName;
        private System.String _nCOAMatchAddress1;
        private System.String _nCOAMatchAddress2;
        private System.String _nCOAMatchCity;
        private System.String _nCOAMatchState;
        private System.String _nCOAMatchZip;
        private System.String _nCOAMatchCarrierRoute;
        private System.String _nCOAMatchBarcodeDigits;
        private System.String _nCOAMatchCOAFound;
        private System.String _nCOAReturnCode;
        private System.String _nCOAReturnCodeDesc;
        private System.String _nCOAExtendedReturnCodes;
        private System.String _diagnosticsReliability;
        private System.String _diagnosticsServiceFlags;
        private System.String _diagnosticsDiscountCode;
        private System.String _diagnosticsDiscountDescription;
        private System.String _diagnosticsStatusCode;
        private System.String _diagnosticsStatusDescription;
        private System.String _diagnosticsStatusLongDescription;
        private System.String _addressResultType;
        private System.String _errorType;
        private System.String _errorTypeCode;
        private System.String _errorDesc;
        private System.String _errorDescCode;
        private System.String _errorDescription;
        /// <summary>
        /// CreateByUserId and CreateDate are non-nullable, so an unset record reports 0 and
        /// DateTime.MinValue, while the modify pair below can hold null.
        /// </summary>
        private System.Int64 _createByUserId;
        private System.DateTime _createDate;
        private System.Int64? _modifyByUserId;
        private System.DateTime? _modifyDate;
        private System.String _dPVAddress1;
        private System.String _dPVAddress2;
        private System.String _dPVCity;
        private System.String _dPVState;
        private System.String _dPVZip;
        private System.String _dPVBarcodeDigits;
        private System.String _carrierRoute;
        private System.String _congressCode;
        private System.String _countyCode;
        private System.String _countyName;
        private System.String _fragmentHouse;
        private System.String _fragmentPreDir;
        private System.String _fragmentStreet;
        private System.String _fragmentSuffix;
        private System.String _fragmentPostDir;
        private System.String _fragmentUnit;
        private System.String _fragment;
        private System.String _fragmentPMBPrefix;
        private System.String _fragmentPMBNumber;
        private System.String _dPV;
        private System.String _dPVDesc;
        private System.String _dPVNotes;
        private System.String _dPVNotesDesc;
        private System.String _corrections;
        private System.String _correctionsDesc;
        private System.String _debug;
        private System.String _dPVErrorType;
        private System.String _dPVErrorTypeCode;
        private System.String _dPVErrorDesc;
        private System.String _dPVErrorDescCode;
        private System.String _dPVErrorDescription;
        private System.Int32? _dPVStatus;
        private System.String _dPVError;
        /// <summary>
        /// Set to true by OnPropertyChanged on each notifying assignment; within this class it is
        /// cleared only by ClearDirty or by a direct set of Dirty.
        /// </summary>
        private System.Boolean _dirty;
        /// <summary>
        /// Three-state flag. Within this class it is written only by its own property setter and by
        /// ClearDirty, which resets it to null.
        /// </summary>
        private System.Boolean? _reallyDirty;

        /// <summary>
        /// Raised synchronously from each notifying setter after the field and Dirty have been
        /// updated, so a handler reading the record sees the new value with Dirty already true.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// No setter compares the new value with the old one, so any assignment, including one with
        /// an identical value, notifies and sets Dirty.
        /// </summary>
        [DataMember]
        public System.Int64 Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                OnPropertyChanged("Id");

            }
        }

        /// <summary>
        /// Nullable. CreateNew(PoolJuror) stores 0 instead of null when the pool juror has no juror
        /// id, while the two lookup-result overloads copy whatever value they receive.
        /// </summary>
        [DataMember]
        public System.Int64? JurorID
        {
            get
            {
                return _jurorID;
            }
            set
            {
                _jurorID = value;
                OnPropertyChanged("JurorID");

            }
        }

        [DataMember]
        public System.Int64? PoolJurorID
        {
            get
            {
                return _poolJurorID;
            }
            set
            {
                _poolJurorID = value;
                OnPropertyChanged("PoolJurorID");

            }
        }

        /// <summary>
        /// CreateNew(PoolJuror) sets this to 0, the AddressResult overload copies the lookup's
        /// value, and the DPV overload leaves it null.
        /// </summary>
        [DataMember]
        public System.Int32? JobStatus
        {
            get
            {
                return _jobStatus;
            }
            set
            {
                _jobStatus = value;
                OnPropertyChanged("JobStatus");

            }
        }

        [DataMember]
        public System.String JobError
        {
            get
            {
                return _jobError;
            }
            set
            {
                _jobError = value;
                OnPropertyChanged("JobError");

            }
        }

        /// <summary>
        /// Filled from AddressCheckJobKey by the AddressResult overload only; the other overloads
        /// leave it null.
        /// </summary>
        [DataMember]
        public System.String JobID
        {
            get
            {
                return _jobID;
            }
            set
            {
                _jobID = value;
                OnPropertyChanged("JobID");

            }
        }

        /// <summary>
        /// Feeds ToString. The pool juror overload takes it from the juror's NCOAMatchName, and the
        /// DPV overload leaves it null.
        /// </summary>
        [DataMember]
        public System.String InputName
        {
            get
            {
                return _inputName;
            }
            set
            {
                _inputName = value;
                OnPropertyChanged("InputName");

            }
        }

        /// <summary>
        /// Read by LineAddress together with InputAddress2 to form the street part of the one-line
        /// address.
        /// </summary>
        [DataMember]
        public System.String InputAddress1
        {
            get
            {
                return _inputAddress1;
            }
            set
            {
                _inputAddress1 = value;
                OnPropertyChanged("InputAddress1");

            }
        }

        [DataMember]
        public System.String InputAddress2
        {
            get
            {
                return _inputAddress2;
            }
            set
            {
                _inputAddress2 = value;
                OnPropertyChanged("InputAddress2");

            }
        }

        [DataMember]
        public System.String InputCity
        {
            get
            {
                return _inputCity;
            }
            set
            {
                _inputCity = value;
                OnPropertyChanged("InputCity");

            }
        }

        [DataMember]
        public System.String InputState
        {
            get
            {
                return _inputState;
            }
            set
            {
                _inputState = value;
                OnPropertyChanged("InputState");

            }
        }

        [DataMember]
        public System.String InputZip
        {
            get
            {
                return _inputZip;
            }
            set
            {
                _inputZip = value;
                OnPropertyChanged("InputZip");

            }
        }

        [DataMember]
        public System.String StandardizedAddress1
        {
            get
            {
                return _standardizedAddress1;
            }
            set
            {
                _standardizedAddress1 = value;
                OnPropertyChanged("StandardizedAddress1");

            }
        }

        [DataMember]
        public System.String StandardizedAddress2
        {
            get
            {
                return _standardizedAddress2;
            }
            set
            {
                _standardizedAddress2 = value;
                OnPropertyChanged("StandardizedAddress2");

            }
        }

        [DataMember]
        public System.String StandardizedCity
        {
            get
            {
                return _standardizedCity;
            }
            set
            {
                _standardizedCity = value;
                OnPropertyChanged("StandardizedCity");

            }
        }

        [DataMember]
        public System.String StandardizedState
        {
            get
            {
                return _standardizedState;
            }
            set
            {
                _standardizedState = value;
                OnPropertyChanged("StandardizedState");

            }
        }

        [DataMember]
        public System.String StandardizedZip
        {
            get
            {
                return _standardizedZip;
            }
            set
            {
                _standardizedZip = value;
                OnPropertyChanged("StandardizedZip");

            }
        }

        [DataMember]
        public System.String StandardizedUSPSFootNotes
        {
            get
            {
                return _standardizedUSPSFootNotes;
            }
            set
            {
                _standardizedUSPSFootNotes = value;
                OnPropertyChanged("StandardizedUSPSFootNotes");

            }
        }

        [DataMember]
        public System.String NCOAMatchName
        {
            get
            {
                return _nCOAMatchName;
            }
            set
            {
                _nCOAMatchName = value;
                OnPropertyChanged("NCOAMatchName");

            }
        }

        [DataMember]
        public System.String NCOAMatchAddress1
        {
            get
            {
                return _nCOAMatchAddress1;
            }
            set
            {
                _nCOAMatchAddress1 = value;
                OnPropertyChanged("NCOAMatchAddress1");

            }
        }

        [DataMember]
        public System.String NCOAMatchAddress2
        {
            get
            {
                return _nCOAMatchAddress2;
            }
            set
            {
                _nCOAMatchAddress2 = value;
                OnPropertyChanged("NCOAMatchAddress2");

            }
        }

        [DataMember]
        public System.String NCOAMatchCity
        {
            get
            {
                return _nCOAMatchCity;
            }
            set
            {
                _nCOAMatchCity = value;
                OnPropertyChanged("NCOAMatchCity");

            }
        }

        [DataMember]
        public System.String NCOAMatchState
        {
            get
            {
                return _nCOAMatchState;
            }
            set
            {
                _nCOAMatchState = value;
                OnPropertyChanged("NCOAMatchState");

            }
        }

        [DataMember]
        public System.String NCOAMatchZip
        {
            get
            {
                return _nCOAMatchZip;
            }
            set
            {
                _nCOAMatchZip = value;
                OnPropertyChanged("NCOAMatchZip");

            }
        }

        [DataMember]
        public System.String NCOAMatchCarrierRoute
        {
            get
            {
                return _nCOAMatchCarrierRoute;
            }
            set
            {
                _nCOAMatchCarrierRoute = value;
                OnPropertyChanged("NCOAMatchCarrierRoute");

            }
        }

        [DataMember]
        public System.String NCOAMatchBarcodeDigits
        {
            get
            {
                return _nCOAMatchBarcodeDigits;
            }
            set
            {
                _nCOAMatchBarcodeDigits = value;
                OnPropertyChanged("NCOAMatchBarcodeDigits");

            }
        }

        [DataMember]
        public System.String NCOAMatchCOAFound
        {
            get
            {
                return _nCOAMatchCOAFound;
            }
            set
            {
                _nCOAMatchCOAFound = value;
                OnPropertyChanged("NCOAMatchCOAFound");

            }
        }

        [DataMember]
        public System.String NCOAReturnCode
        {
            get
            {
                return _nCOAReturnCode;
            }
            set
            {
                _nCOAReturnCode = value;
                OnPropertyChanged("NCOAReturnCode");

            }
        }

        [DataMember]
        public System.String NCOAReturnCodeDesc
        {
            get
            {
                return _nCOAReturnCodeDesc;
            }
            set
            {
                _nCOAReturnCodeDesc = value;
                OnPropertyChanged("NCOAReturnCodeDesc");

            }
        }

        [DataMember]
        public System.String NCOAExtendedReturnCodes
        {
            get
            {
                return _nCOAExtendedReturnCodes;
            }
            set
            {
                _nCOAExtendedReturnCodes = value;
                OnPropertyChanged("NCOAExtendedReturnCodes");

            }
        }

        [DataMember]
        public System.String DiagnosticsReliability
        {
            get
            {
                return _diagnosticsReliability;
            }
            set
            {
                _diagnosticsReliability = value;
                OnPropertyChanged("DiagnosticsReliability");

            }
        }

        [DataMember]
        public System.String DiagnosticsServiceFlags
        {
            get
            {
                return _diagnosticsServiceFlags;
            }
            set
            {
                _diagnosticsServiceFlags = value;
                OnPropertyChanged("DiagnosticsServiceFlags");

            }
        }

        [DataMember]
        public System.String DiagnosticsDiscountCode
        {
            get
            {
                return _diagnosticsDiscountCode;
            }
            set
            {
                _diagnosticsDiscountCode = value;
                OnPropertyChanged("DiagnosticsDiscountCode");

            }
        }

        [DataMember]
        public System.String DiagnosticsDiscountDescription
        {
            get
            {
                return _diagnosticsDiscountDescription;
            }
            set
            {
                _diagnosticsDiscountDescription = value;
                OnPropertyChanged("DiagnosticsDiscountDescription");

            }
        }

        [DataMember]
        public System.String DiagnosticsStatusCode
        {
            get
            {
                return _diagnosticsStatusCode;
            }
            set
            {
                _diagnosticsStatusCode = value;
                OnPropertyChanged("DiagnosticsStatusCode");

            }
        }

        [DataMember]
        public System.String DiagnosticsStatusDescription
        {
            get
            {
                return _diagnosticsStatusDescription;
            }
            set
            {
                _diagnosticsStatusDescription = value;
                OnPropertyChanged("DiagnosticsStatusDescription");

            }
        }

        /// <summary>
        /// Unlike the other Diagnostics fields, CreateNew(AddressResult) fills this from the
        /// result's StatusCodeAndDescription rather than from DiagnosticsResult.
        /// </summary>
        [DataMember]
        public System.String DiagnosticsStatusLongDescription
        {
            get
            {
                return _diagnosticsStatusLongDescription;
            }
            set
            {
                _diagnosticsStatusLongDescription = value;
                OnPropertyChanged("DiagnosticsStatusLongDescription");

            }
        }

        /// <summary>
        /// Held as text: CreateNew(AddressResult) writes the ToString form of the lookup's value,
        /// and this record's ToString appends it after InputName.
        /// </summary>
        [DataMember]
        public System.String AddressResultType
        {
            get
            {
                return _addressResultType;
            }
            set
            {
                _addressResultType = value;
                OnPropertyChanged("AddressResultType");

            }
        }

        /// <summary>
        /// The Error fields from ErrorType to ErrorDescription are filled by
        /// CreateNew(AddressResult). Errors from a DPV lookup go to the DPVError fields instead, so
        /// the two kinds of lookup keep their error values apart on the same record.
        /// </summary>
        [DataMember]
        public System.String ErrorType
        {
            get
            {
                return _errorType;
            }
            set
            {
                _errorType = value;
                OnPropertyChanged("ErrorType");

            }
        }

        [DataMember]
        public System.String ErrorTypeCode
        {
            get
            {
                return _errorTypeCode;
            }
            set
            {
                _errorTypeCode = value;
                OnPropertyChanged("ErrorTypeCode");

            }
        }

        [DataMember]
        public System.String ErrorDesc
        {
            get
            {
                return _errorDesc;
            }
            set
            {
                _errorDesc = value;
                OnPropertyChanged("ErrorDesc");

            }
        }

        [DataMember]
        public System.String ErrorDescCode
        {
            get
            {
                return _errorDescCode;
            }
            set
            {
                _errorDescCode = value;
                OnPropertyChanged("ErrorDescCode");

            }
        }

        [DataMember]
        public System.String ErrorDescription
        {
            get
            {
                return _errorDescription;
            }
            set
            {
                _errorDescription = value;
                OnPropertyChanged("ErrorDescription");

            }
        }

        /// <summary>
        /// None of the CreateNew overloads sets the audit fields, so they stay 0, DateTime.MinValue
        /// or null until something else assigns them.
        /// </summary>
        [DataMember]
        public System.Int64 CreateByUserId
        {
            get
            {
                return _createByUserId;
            }
            set
            {
                _createByUserId = value;
                OnPropertyChanged("CreateByUserId");

            }
        }

        [DataMember]
        public System.DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
            set
            {
                _createDate = value;
                OnPropertyChanged("CreateDate");

            }
        }

        [DataMember]
        public System.Int64? ModifyByUserId
        {
            get
            {
                return _modifyByUserId;
            }
            set
            {
                _modifyByUserId = value;
                OnPropertyChanged("ModifyByUserId");

            }
        }

        [DataMember]
        public System.DateTime? ModifyDate
        {
            get
            {
                return _modifyDate;
            }
            set
            {
                _modifyDate = value;
                OnPropertyChanged("ModifyDate");

            }
        }

        /// <summary>
        /// The DPV address, barcode, route, county and fragment fields are filled only by
        /// CreateNew(DPVLookupResult).
        /// </summary>
        [DataMember]
        public System.String DPVAddress1
        {
            get
            {
                return _dPVAddress1;
            }
            set
            {
                _dPVAddress1 = value;
                OnPropertyChanged("DPVAddress1");

            }
        }

        [DataMember]
        public System.String DPVAddress2
        {
            get
            {
                return _dPVAddress2;
            }
            set
            {
                _dPVAddress2 = value;
                OnPropertyChanged("DPVAddress2");

            }
        }

        [DataMember]
        public System.String DPVCity
        {
            get
            {
                return _dPVCity;
            }
            set
            {
                _dPVCity = value;
                OnPropertyChanged("DPVCity");

            }
        }

        [DataMember]
        public System.String DPVState
        {
            get
            {
                return _dPVState;
            }
            set
            {
                _dPVState = value;
                OnPropertyChanged("DPVState");

            }
        }

        [DataMember]
        public System.String DPVZip
        {
            get
            {
                return _dPVZip;
            }
            set
            {
                _dPVZip = value;
                OnPropertyChanged("DPVZip");

            }
        }

        [DataMember]
        public System.String DPVBarcodeDigits
        {
            get
            {
                return _dPVBarcodeDigits;
            }
            set
            {
                _dPVBarcodeDigits = value;
                OnPropertyChanged("DPVBarcodeDigits");

            }
        }

        [DataMember]
        public System.String CarrierRoute
        {
            get
            {
                return _carrierRoute;
            }
            set
            {
                _carrierRoute = value;
                OnPropertyChanged("CarrierRoute");

            }
        }

        [DataMember]
        public System.String CongressCode
        {
            get
            {
                return _congressCode;
            }
            set
            {
                _congressCode = value;
                OnPropertyChanged("CongressCode");

            }
        }

        [DataMember]
        public System.String CountyCode
        {
            get
            {
                return _countyCode;
            }
            set
            {
                _countyCode = value;
                OnPropertyChanged("CountyCode");

            }
        }

        [DataMember]
        public System.String CountyName
        {
            get
            {
                return _countyName;
            }
            set
            {
                _countyName = value;
                OnPropertyChanged("CountyName");

            }
        }

        [DataMember]
        public System.String FragmentHouse
        {
            get
            {
                return _fragmentHouse;
            }
            set
            {
                _fragmentHouse = value;
                OnPropertyChanged("FragmentHouse");

            }
        }

        [DataMember]
        public System.String FragmentPreDir
        {
            get
            {
                return _fragmentPreDir;
            }
            set
            {
                _fragmentPreDir = value;
                OnPropertyChanged("FragmentPreDir");

            }
        }

        [DataMember]
        public System.String FragmentStreet
        {
            get
            {
                return _fragmentStreet;
            }
            set
            {
                _fragmentStreet = value;
                OnPropertyChanged("FragmentStreet");

            }
        }

        [DataMember]
        public System.String FragmentSuffix
        {
            get
            {
                return _fragmentSuffix;
            }
            set
            {
                _fragmentSuffix = value;
                OnPropertyChanged("FragmentSuffix");

            }
        }

        [DataMember]
        public System.String FragmentPostDir
        {
            get
            {
                return _fragmentPostDir;
            }
            set
            {
                _fragmentPostDir = value;
                OnPropertyChanged("FragmentPostDir");

            }
        }

        [DataMember]
        public System.String FragmentUnit
        {
            get
            {
                return _fragmentUnit;
            }
            set
            {
                _fragmentUnit = value;
                OnPropertyChanged("FragmentUnit");

            }
        }

        [DataMember]
        public System.String Fragment
        {
            get
            {
                return _fragment;
            }
            set
            {
                _fragment = value;
                OnPropertyChanged("Fragment");

            }
        }

        [DataMember]
        public System.String FragmentPMBPrefix
        {
            get
            {
                return _fragmentPMBPrefix;
            }
            set
            {
                _fragmentPMBPrefix = value;
                OnPropertyChanged("FragmentPMBPrefix");

            }
        }

        [DataMember]
        public System.String FragmentPMBNumber
        {
            get
            {
                return _fragmentPMBNumber;
            }
            set
            {
                _fragmentPMBNumber = value;
                OnPropertyChanged("FragmentPMBNumber");

            }
        }

        [DataMember]
        public System.String DPV
        {
            get
            {
                return _dPV;
            }
            set
            {
                _dPV = value;
                OnPropertyChanged("DPV");

            }
        }

        [DataMember]
        public System.String DPVDesc
        {
            get
            {
                return _dPVDesc;
            }
            set
            {
                _dPVDesc = value;
                OnPropertyChanged("DPVDesc");

            }
        }

        [DataMember]
        public System.String DPVNotes
        {
            get
            {
                return _dPVNotes;
            }
            set
            {
                _dPVNotes = value;
                OnPropertyChanged("DPVNotes");

            }
        }

        [DataMember]
        public System.String DPVNotesDesc
        {
            get
            {
                return _dPVNotesDesc;
            }
            set
            {
                _dPVNotesDesc = value;
                OnPropertyChanged("DPVNotesDesc");

            }
        }

        [DataMember]
        public System.String Corrections
        {
            get
            {
                return _corrections;
            }
            set
            {
                _corrections = value;
                OnPropertyChanged("Corrections");

            }
        }

        [DataMember]
        public System.String CorrectionsDesc
        {
            get
            {
                return _correctionsDesc;
            }
            set
            {
                _correctionsDesc = value;
                OnPropertyChanged("CorrectionsDesc");

            }
        }

        [DataMember]
        public System.String Debug
        {
            get
            {
                return _debug;
            }
            set
            {
                _debug = value;
                OnPropertyChanged("Debug");

            }
        }

        [DataMember]
        public System.String DPVErrorType
        {
            get
            {
                return _dPVErrorType;
            }
            set
            {
                _dPVErrorType = value;
                OnPropertyChanged("DPVErrorType");

            }
        }

        [DataMember]
        public System.String DPVErrorTypeCode
        {
            get
            {
                return _dPVErrorTypeCode;
            }
            set
            {
                _dPVErrorTypeCode = value;
                OnPropertyChanged("DPVErrorTypeCode");

            }
        }

        [DataMember]
        public System.String DPVErrorDesc
        {
            get
            {
                return _dPVErrorDesc;
            }
            set
            {
                _dPVErrorDesc = value;
                OnPropertyChanged("DPVErrorDesc");

            }
        }

        [DataMember]
        public System.String DPVErrorDescCode
        {
            get
            {
                return _dPVErrorDescCode;
            }
            set
            {
                _dPVErrorDescCode = value;
                OnPropertyChanged("DPVErrorDescCode");

            }
        }

        [DataMember]
        public System.String DPVErrorDescription
        {
            get
            {
                return _dPVErrorDescription;
            }
            set
            {
                _dPVErrorDescription = value;
                OnPropertyChanged("DPVErrorDescription");

            }
        }

        /// <summary>
        /// Nullable int that none of the CreateNew overloads sets; it reaches a record through a
        /// direct assignment, SetPropByName or UpdateDomainEntity.
        /// </summary>
        [DataMember]
        public System.Int32? DPVStatus
        {
            get
            {
                return _dPVStatus;
            }
            set
            {
                _dPVStatus = value;
                OnPropertyChanged("DPVStatus");

            }
        }

        /// <summary>
        /// Like DPVStatus, it is not set by any CreateNew overload, and DPV lookup errors land in
        /// the DPVErrorType to DPVErrorDescription fields instead.
        /// </summary>
        [DataMember]
        public System.String DPVError
        {
            get
            {
                return _dPVError;
            }
            set
            {
                _dPVError = value;
                OnPropertyChanged("DPVError");

            }
        }

        /// <summary>
        /// The setter only stores the flag: it raises no event and does not call OnPropertyChanged,
        /// so assigning false clears Dirty without touching ReallyDirty, unlike ClearDirty.
        /// </summary>
        [DataMember]
        public System.Boolean Dirty
        {
            get
            {
                return _dirty;
            }
            set
            {
                _dirty = value;
            }
        }

        /// <summary>
        /// Kept separate from Dirty: OnPropertyChanged never changes it, so it moves only when set
        /// explicitly or when ClearDirty resets it to null.
        /// </summary>
        [DataMember]
        public System.Boolean? ReallyDirty
        {
            get
            {
                return _reallyDirty;
            }
            set
            {
                _reallyDirty = value;
            }
        }

        /// <summary>
        /// Dirty is set before the event is raised, so a handler already sees the record marked.
        /// When no handler is attached, the null check skips the event and only Dirty changes.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Serializes the instance by its runtime type, so the XML contains whatever
        /// Serializer.SerializeResponse writes for AddressCheck; LoadXML performs the reverse
        /// conversion.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// The whole XML string is built in memory before any file is written.
        /// </summary>
        public void SaveToXML(string file)
        {
            var xml = this.ToXML();
            // Path.GetTempFileName creates a uniquely named empty file in the user's temp folder
            // and returns its path, and WriteAllText then replaces that empty content with the
            // XML.
            var tmpFile = Path.GetTempFileName();
            File.WriteAllText(tmpFile, xml);
            // File.Copy with overwrite set replaces an existing target. The XML is written to the
            // temporary file first, so the target is only touched once all of the text exists.
            try
            {
                File.Copy(tmpFile, file, true);
            }
            finally
            {
                // The temporary file is removed whether or not the copy succeeded. File.Delete does
                // not throw for a missing file.
                File.Delete(tmpFile);
            }
        }

        /// <summary>
        /// Builds a new AddressCheck from XML text. Nothing here catches errors, so whatever
        /// Serializer.DeserializeResponse throws on malformed input reaches the caller.
        /// </summary>
        public static AddressCheck LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<AddressCheck>(xml);
        }

        /// <summary>
        /// File.ReadAllText reads the entire file, detecting a byte order mark and otherwise
        /// assuming UTF-8, and the text is then parsed the same way LoadXML parses it. A missing
        /// file throws FileNotFoundException.
        /// </summary>
        public static AddressCheck LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<AddressCheck>(File.ReadAllText(file));
        }

        /// <summary>
        /// Builds a record whose input fields come from pj.Juror; Id stays 0 and every lookup
        /// result field stays null. Each assignment goes through a notifying setter, so the
        /// returned record already has Dirty true. Both pj and pj.Juror are dereferenced without a
        /// check.
        /// </summary>
        public static AddressCheck CreateNew(PoolJuror pj)
        {
            var ac = new AddressCheck();
            // JobStatus starts at 0 here, while the other overloads take it from their source or
            // leave it null.
            ac.JobStatus = 0;
            ac.InputAddress1 = pj.Juror.NCOAAddress;
            // Set to an empty string rather than left null, so GetPropByName and LineAddress see
            // "" for the second address line.
            ac.InputAddress2 = "";
            ac.InputCity = pj.Juror.City;
            ac.InputState = pj.Juror.State;
            ac.InputZip = pj.Juror.Zip;
            ac.InputName = pj.Juror.NCOAMatchName;
            // GetValueOrDefault turns a missing juror id into 0: pj.JurorId null gives JurorID 0,
            // and pj.JurorId 42 gives 42.
            ac.JurorID = pj.JurorId.GetValueOrDefault();
            ac.PoolJurorID = pj.Id;
            return ac;
        }

        /// <summary>
        /// Maps one lookup result section by section: InputAddress to the Input fields,
        /// StandardizedAddress to the Standardized fields, MatchedAddress to the NCOAMatch and NCOA
        /// return code fields, DiagnosticsResult to the Diagnostics fields, and Error to the Error
        /// fields. Each nested section is dereferenced without a check. The DPV fields stay null.
        /// </summary>
        public static AddressCheck CreateNew(AddressLookupResult.AddressResult address)
        {
            var ac = new AddressCheck();
            // Id comes from the result's AddressCheckID, so a result tied to an existing record
            // produces an entity carrying that record's key.
            ac.Id = address.AddressCheckID;
            ac.JobStatus = address.JobStatus;
            ac.JobID = address.AddressCheckJobKey;
            ac.InputAddress1 = address.InputAddress.Address1;
            ac.InputAddress2 = address.InputAddress.Address2;
            ac.InputCity = address.InputAddress.City;
            ac.InputState = address.InputAddress.State;
            ac.InputZip = address.InputAddress.Zip;
            ac.InputName = address.InputAddress.Name;
            ac.JurorID = address.InputAddress.JurorID;
            ac.PoolJurorID = address.InputAddress.PoolJurorID;
            ac.StandardizedAddress1 = address.StandardizedAddress.Address1;
            ac.StandardizedAddress2 = address.StandardizedAddress.Address2;
            ac.StandardizedCity = address.StandardizedAddress.City;
            ac.StandardizedState = address.StandardizedAddress.State;
            ac.StandardizedZip = address.StandardizedAddress.Zip;
            ac.StandardizedUSPSFootNotes = address.StandardizedAddress.USPSFootnotes;
            ac.NCOAMatchAddress1 = address.MatchedAddress.Address1;
            ac.NCOAMatchAddress2 = address.MatchedAddress.Address2;
            ac.NCOAMatchCity = address.MatchedAddress.City;
            ac.NCOAMatchState = address.MatchedAddress.State;
            ac.NCOAMatchZip = address.MatchedAddress.Zip;
            ac.NCOAMatchName = address.MatchedAddress.Name;
            ac.NCOAMatchBarcodeDigits = address.MatchedAddress.BarcodeDigits;
            ac.NCOAMatchCarrierRoute = address.MatchedAddress.CarrierRoute;
            ac.NCOAMatchCOAFound = address.MatchedAddress.COAFound;
            ac.NCOAExtendedReturnCodes = address.MatchedAddress.ExtendedNCOAReturnCode;
            ac.NCOAReturnCode = address.MatchedAddress.NCOAReturnCode;
            ac.NCOAReturnCodeDesc = address.MatchedAddress.NCOAReturnCodeDesc;
            ac.DiagnosticsDiscountCode = address.DiagnosticsResult.DiscountCode;
            ac.DiagnosticsDiscountDescription = address.DiagnosticsResult.DiscountDescription;
            ac.DiagnosticsReliability = address.DiagnosticsResult.Reliability;
            ac.DiagnosticsServiceFlags = address.DiagnosticsResult.ServiceFlags;
            ac.DiagnosticsStatusCode = address.DiagnosticsResult.StatusCode;
            ac.DiagnosticsStatusDescription = address.DiagnosticsResult.StatusDescription;
            ac.DiagnosticsStatusLongDescription = address.StatusCodeAndDescription;
            ac.ErrorDesc = address.Error.Desc;
            ac.ErrorDescCode = address.Error.DescCode;
            ac.ErrorType = address.Error.Type;
            ac.ErrorTypeCode = address.Error.TypeCode;
            ac.ErrorDescription = address.Error.ErrorInfo;
            // Stored through ToString, so the record keeps only the text form of the lookup's
            // result type.
            ac.AddressResultType = address.AddressResultType.ToString();
            return ac;
        }

        /// <summary>
        /// Maps Result into the Input fields and the DPV, county and fragment fields, and Error
        /// into the DPVError fields. InputName, JobStatus, JobID and the Standardized, NCOA and
        /// Diagnostics groups are left unset. Result and Error are dereferenced without a check.
        /// </summary>
        public static AddressCheck CreateNew(DPVLookupResult address)
        {
            var ac = new AddressCheck();
            ac.Id = address.AddressCheckID;
            ac.InputAddress1 = address.Result.InputAddress1;
            ac.InputAddress2 = address.Result.InputAddress2;
            ac.InputCity = address.Result.InputCity;
            ac.InputState = address.Result.InputState;
            ac.InputZip = address.Result.InputZip;
            ac.JurorID = address.Result.JurorID;
            ac.PoolJurorID = address.Result.PoolJurorID;
            ac.DPVAddress1 = address.Result.Address1;
            ac.DPVAddress2 = address.Result.Address2;
            ac.DPVCity = address.Result.City;
            ac.DPVState = address.Result.State;
            ac.DPVZip = address.Result.Zip;
            ac.DPVBarcodeDigits = address.Result.BarcodeDigits;
            ac.CarrierRoute = address.Result.CarrierRoute;
            ac.CongressCode = address.Result.CongressCode;
            ac.CountyCode = address.Result.CountyCode;
            ac.CountyName = address.Result.CountyName;
            ac.FragmentHouse = address.Result.FragmentHouse;
            ac.FragmentPreDir = address.Result.FragmentPreDir;
            ac.FragmentStreet = address.Result.FragmentStreet;
            ac.FragmentSuffix = address.Result.FragmentSuffix;
            ac.FragmentPostDir = address.Result.FragmentPostDir;
            ac.FragmentUnit = address.Result.FragmentUnit;
            ac.Fragment = address.Result.Fragment;
            ac.FragmentPMBPrefix = address.Result.FragmentPMBPrefix;
            ac.FragmentPMBNumber = address.Result.FragmentPMBNumber;
            ac.DPV = address.Result.DPV;
            ac.DPVDesc = address.Result.DPVDesc;
            ac.DPVNotes = address.Result.DPVNotes;
            ac.DPVNotesDesc = address.Result.DPVNotesDesc;
            ac.Corrections = address.Result.Corrections;
            ac.CorrectionsDesc = address.Result.CorrectionsDesc;
            ac.Debug = address.Result.Debug;
            // The lookup's error goes to the DPVError fields, apart from the Error fields that
            // CreateNew(AddressResult) fills.
            ac.DPVErrorDesc = address.Error.Desc;
            ac.DPVErrorDescCode = address.Error.DescCode;
            ac.DPVErrorType = address.Error.Type;
            ac.DPVErrorTypeCode = address.Error.TypeCode;
            ac.DPVErrorDescription = address.Error.ErrorInfo;
            return ac;
        }


        /// <summary>
        /// String concatenation treats null as empty: InputName "Test" with AddressResultType null
        /// gives "Test : ", and a record with both unset gives " : ".
        /// </summary>
        public override string ToString()
        {
            return InputName + " : " + AddressResultType;
        }

        /// <summary>
        /// Formats the input address on one line as the street part, a comma and space, then city,
        /// state and zip. The comma after the street part is written even when both address lines
        /// are empty. This property is read-only, so SetPropByName cannot set it.
        /// </summary>
        public string LineAddress
        {
            get
            {
                // InputAddress1 and InputAddress2 are each passed through NullSafeTrim, joined by
                // a space, and the joined text goes through NullSafeTrim again. In the second
                // group, the ", " between city and state is added only when InputState.IsEmpty()
                // is false, and InputZip is appended after a space without its own NullSafeTrim
                // call before the whole group passes through NullSafeTrim.
                return (StringExtensions.NullSafeTrim(InputAddress1) + " " + StringExtensions.NullSafeTrim(InputAddress2)).NullSafeTrim() + ", " +
                       (StringExtensions.NullSafeTrim(InputCity) + (InputState.IsEmpty() ? "" : ", ") + StringExtensions.NullSafeTrim(InputState) + " " + InputZip).NullSafeTrim();
            }
        }
    }
}
