/*
 * Provides a client proxy for the license service contract, built on ClientBase. The constructors
 * decide where the endpoint comes from: the application configuration, a named configuration entry
 * with an optional address override, or a binding and address given in code. Every operation
 * forwards its arguments unchanged, out parameters included, to the channel that ClientBase
 * creates and opens on first use. A channel that faults after a communication error stays
 * unusable, so the client has to be aborted and created again.
 */
namespace DiskSpaceFinder.WebServiceLicense {
    

    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these one-line forwarders straight into the
    /// channel call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WebServiceLicenseSoapClient : System.ServiceModel.ClientBase<WebServiceLicenseSoap>, WebServiceLicenseSoap {
        
        /// <summary>
        /// This uses the single endpoint configured for the contract. ClientBase throws if none or
        /// several such endpoints exist in the configuration.
        /// </summary>
        public WebServiceLicenseSoapClient() {
        }
        
        public WebServiceLicenseSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// The endpoint's binding comes from the named configuration entry, while this address
        /// replaces the one in the configuration.
        /// </summary>
        public WebServiceLicenseSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WebServiceLicenseSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// No configuration file is read in this case. The binding and address given here fully
        /// define the endpoint.
        /// </summary>
        public WebServiceLicenseSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Guid GetConnectionId(string computerId) {
            // Reading Channel the first time creates the channel from the endpoint chosen in the
            // constructor and opens it, so configuration errors surface on the first call rather
            // than at construction.
            return base.Channel.GetConnectionId(computerId);
        }
        
        public object BackUpAsyn() {
            return base.Channel.BackUpAsyn();
        }
        
        public object BackUp(string backUpType) {
            return base.Channel.BackUp(backUpType);
        }
        
        public string LogError(string inputKey, string message) {
            return base.Channel.LogError(inputKey, message);
        }
        
        public string Activate(out string message, string inputKey, string inputStatValue) {
            // The out parameter is passed straight through, so message is set only if the channel
            // call returns normally.
            return base.Channel.Activate(out message, inputKey, inputStatValue);
        }
        
        public string GetLicenceXml(System.Guid connectionId, string statValue) {
            return base.Channel.GetLicenceXml(connectionId, statValue);
        }
        
        public string CheckLicense(string inputKey, string inputStatValue) {
            return base.Channel.CheckLicense(inputKey, inputStatValue);
        }
        
        public string ActivateManual(string password, string userEmail, string licenseNumber, string activationCode, string language) {
            return base.Channel.ActivateManual(password, userEmail, licenseNumber, activationCode, language);
        }
        
        public object SendPassword(string password, string emailTo, string templateName, string language) {
            return base.Channel.SendPassword(password, emailTo, templateName, language);
        }
        
        /// <summary>
        /// All six arguments keep their order. Note that templateName comes before emailTo here,
        /// while SendPassword takes them the other way round.
        /// </summary>
        public object SendEmail(string password, string templateName, string emailTo, System.Data.DataSet dataSet, string language, string attachmentPath) {
            return base.Channel.SendEmail(password, templateName, emailTo, dataSet, language, attachmentPath);
        }
        
        public System.Data.DataSet GetUserAddress(out string message, string connectionPassword, string email, string password) {
            return base.Channel.GetUserAddress(out message, connectionPassword, email, password);
        }
        
        public int UpdateEmail(out string message, string connectionPassword, string oldEmailEn, string oldPasswordEn, string newEmailEn, string newPasswordEn) {
            return base.Channel.UpdateEmail(out message, connectionPassword, oldEmailEn, oldPasswordEn, newEmailEn, newPasswordEn);
        }
        
        public System.Data.DataSet UpdateUserAddOrder(out string message, string connectionPassword, System.Data.DataSet dsUserOrder) {
            return base.Channel.UpdateUserAddOrder(out message, connectionPassword, dsUserOrder);
        }
        
        public bool CheckUserEmail(out string message, string connectionPassword, string email, string password) {
            return base.Channel.CheckUserEmail(out message, connectionPassword, email, password);
        }
        
        public System.Data.DataSet GetAdwordsInfo(string enStatValue) {
            // A timeout or network failure here raises a communication exception and leaves the
            // shared channel faulted for any later call on this instance.
            return base.Channel.GetAdwordsInfo(enStatValue);
        }
    }
}
