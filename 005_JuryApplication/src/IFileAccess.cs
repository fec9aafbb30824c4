[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IFileAccess")]
public interface IFileAccess {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileAccess/SaveFile", ReplyAction="http://tempuri.org/IFileAccess/SaveFileResponse")]
    void SaveFile(string share, string file, byte[] ba);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileAccess/GetFile", ReplyAction="http://tempuri.org/IFileAccess/GetFileResponse")]
    byte[] GetFile(string file);
}
