namespace www.serviceobjects.com {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CASSSummaryReportResponse", Namespace="http://www.serviceobjects.com")]
    public class CASSSummaryReportResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string TotalField;
        
        private string Zip4Field;
        
        private string CRTField;
        
        private string Zip5Field;
        
        private string AMSVNoField;
        
        private string TodayField;
        
        private string TodayP90Field;
        
        private string TodayP180Field;
        
        private string TodayP365Field;
        
        private string HExactField;
        
        private string HDefaultField;
        
        private string RExactField;
        
        private string RDefaultField;
        
        private string LACSField;
        
        private string ListNameField;
        
        private string ListCountField;
        
        private string ConfigurationField;
        
        private string VersionField;
        
        private string ProductNameField;
        
        private string MFGNameField;
        
        private string MailerField;
        
        private string Address1Field;
        
        private string Address2Field;
        
        private string Address3Field;
        
        private string ProcessorField;
        
        private string eLOTField;
        
        private string DPVField;
        
        private string EWSField;
        
        private string SLKField;
        
        private string PDFLinkField;
        
        private Error ErrorField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Total {
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Zip4 {
            get {
                return this.Zip4Field;
            }
            set {
                this.Zip4Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string CRT {
            get {
                return this.CRTField;
            }
            set {
                this.CRTField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Zip5 {
            get {
                return this.Zip5Field;
            }
            set {
                this.Zip5Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string AMSVNo {
            get {
                return this.AMSVNoField;
            }
            set {
                this.AMSVNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string Today {
            get {
                return this.TodayField;
            }
            set {
                this.TodayField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string TodayP90 {
            get {
                return this.TodayP90Field;
            }
            set {
                this.TodayP90Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string TodayP180 {
            get {
                return this.TodayP180Field;
            }
            set {
                this.TodayP180Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string TodayP365 {
            get {
                return this.TodayP365Field;
            }
            set {
                this.TodayP365Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string HExact {
            get {
                return this.HExactField;
            }
            set {
                this.HExactField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string HDefault {
            get {
                return this.HDefaultField;
            }
            set {
                this.HDefaultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string RExact {
            get {
                return this.RExactField;
            }
            set {
                this.RExactField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string RDefault {
            get {
                return this.RDefaultField;
            }
            set {
                this.RDefaultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string LACS {
            get {
                return this.LACSField;
            }
            set {
                this.LACSField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string ListName {
            get {
                return this.ListNameField;
            }
            set {
                this.ListNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string ListCount {
            get {
                return this.ListCountField;
            }
            set {
                this.ListCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string Configuration {
            get {
                return this.ConfigurationField;
            }
            set {
                this.ConfigurationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string ProductName {
            get {
                return this.ProductNameField;
            }
            set {
                this.ProductNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string MFGName {
            get {
                return this.MFGNameField;
            }
            set {
                this.MFGNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string Mailer {
            get {
                return this.MailerField;
            }
            set {
                this.MailerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string Address1 {
            get {
                return this.Address1Field;
            }
            set {
                this.Address1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string Address2 {
            get {
                return this.Address2Field;
            }
            set {
                this.Address2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string Address3 {
            get {
                return this.Address3Field;
            }
            set {
                this.Address3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string Processor {
            get {
                return this.ProcessorField;
            }
            set {
                this.ProcessorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string eLOT {
            get {
                return this.eLOTField;
            }
            set {
                this.eLOTField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string DPV {
            get {
                return this.DPVField;
            }
            set {
                this.DPVField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string EWS {
            get {
                return this.EWSField;
            }
            set {
                this.EWSField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public string SLK {
            get {
                return this.SLKField;
            }
            set {
                this.SLKField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string PDFLink {
            get {
                return this.PDFLinkField;
            }
            set {
                this.PDFLinkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
        public Error Error {
            get {
                return this.ErrorField;
            }
            set {
                this.ErrorField = value;
            }
        }
    }
}
