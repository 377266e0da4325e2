/*
 * Declares the SOAP contract for a remote license and account service. Each operation sends a
 * request under a fixed Action string in the contract namespace and accepts any reply action.
 * XmlSerializer is used for the message bodies, and SupportFaults makes SOAP faults from the
 * server reach the caller as fault exceptions rather than plain deserialization errors. The client
 * class in WebServiceLicenseSoapClient implements this interface and forwards every call to a
 * channel built on it.
 */
namespace DiskSpaceFinder.WebServiceLicense {
    
    
    /// <summary>
    /// ConfigurationName is the contract name that an endpoint in the application configuration
    /// must reference for the client to find its binding and address.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(Namespace="http://evralia.com/", ConfigurationName="WebServiceLicense.WebServiceLicenseSoap")]
    public interface WebServiceLicenseSoap {
        
        /// <summary>
        /// The returned Guid has the same type as the first argument of GetLicenceXml, so one call
        /// can feed the other.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://evralia.com/GetConnectionId", ReplyAction="*")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Guid GetConnectionId(string computerId);
        
        /// <summary>
        /// The reply is typed as object, so a caller gets whatever the XmlSerializer builds from
        /// the response body and must cast or ignore it.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://evralia.com/BackUpAsyn", ReplyAction="*")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object BackUpAsyn();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://evralia.com/BackUp", ReplyAction="*")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object BackUp(string backUpType);
        
        /// <summary>
        /// Both arguments and the result are plain strings, so any structure in them is up to the
        /// caller and the server.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://evralia.com/LogError", ReplyAction="*")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LogError(string inputKey, string message);
        
        /// <summary>
        /// The out message is read from the reply message together with the string result, so one
        /// round trip returns two values.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://evralia.com/Activate", ReplyAction="*")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Activate(out string message, string inputKey, string inputStatValue);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://evralia.com/GetLicenceXml", ReplyAction="*")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetLicenceXml(System.Guid connectionId, string statValue);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://evralia.com/CheckLicense", ReplyAction="*")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CheckLicense(string inputKey, string inputStatValue);
        
        /// <summary>
        /// The language argument is passed through as a string. No culture value is used for it
        /// here.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://evralia.com/ActivateManual", ReplyAction="*")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ActivateManual(string password, string userEmail, string licenseNumber, string activationCode, string language);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://evralia.com/SendPassword", ReplyAction="*")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object SendPassword(string password, string emailTo, string templateName, string language);
        
        /// <summary>
        /// The DataSet is serialized by XmlSerializer into the request, including its schema, so
        /// large sets make large messages.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://evralia.com/SendEmail", ReplyAction="*")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object SendEmail(string password, string templateName, string emailTo, System.Data.DataSet dataSet, string language, string attachmentPath);
        
        /// <summary>
        /// As with the other operations that have an out message, a call can give back both a
        /// DataSet and a text message.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://evralia.com/GetUserAddress", ReplyAction="*")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetUserAddress(out string message, string connectionPassword, string email, string password);
        
        /// <summary>
        /// The int result comes back with the out message. Its meaning is defined by the server.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://evralia.com/UpdateEmail", ReplyAction="*")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int UpdateEmail(out string message, string connectionPassword, string oldEmailEn, string oldPasswordEn, string newEmailEn, string newPasswordEn);
        
        /// <summary>
        /// The DataSet sent is not updated in place: the server's version comes back as a separate
        /// return value.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://evralia.com/UpdateUserAddOrder", ReplyAction="*")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet UpdateUserAddOrder(out string message, string connectionPassword, System.Data.DataSet dsUserOrder);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://evralia.com/CheckUserEmail", ReplyAction="*")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CheckUserEmail(out string message, string connectionPassword, string email, string password);
        
        /// <summary>
        /// This is the only operation here that returns data and takes no out parameter besides a
        /// single string argument.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://evralia.com/GetAdwordsInfo", ReplyAction="*")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetAdwordsInfo(string enStatValue);
    }
}
