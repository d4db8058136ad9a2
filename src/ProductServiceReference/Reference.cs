using System;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading.Tasks;

namespace AspxFormsGen5.ProductServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ProductServiceReference.IProductService")]
    public interface IProductService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProductService/IsUpdateAvailable", ReplyAction="http://tempuri.org/IProductService/IsUpdateAvailableResponse")]
        string IsUpdateAvailable(string productEditionId, string serialNumber, string activationCode, string computerName, string versionNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProductService/IsUpdateAvailable", ReplyAction="http://tempuri.org/IProductService/IsUpdateAvailableResponse")]
        System.Threading.Tasks.Task<string> IsUpdateAvailableAsync(string productEditionId, string serialNumber, string activationCode, string computerName, string versionNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProductService/IsConfirmCodeAvailable", ReplyAction="http://tempuri.org/IProductService/IsConfirmCodeAvailableResponse")]
        bool IsConfirmCodeAvailable(string productEditionId, string serialNumber, string activationCode, string computerName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProductService/IsConfirmCodeAvailable", ReplyAction="http://tempuri.org/IProductService/IsConfirmCodeAvailableResponse")]
        System.Threading.Tasks.Task<bool> IsConfirmCodeAvailableAsync(string productEditionId, string serialNumber, string activationCode, string computerName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProductService/ActivateProduct", ReplyAction="http://tempuri.org/IProductService/ActivateProductResponse")]
        string ActivateProduct(string productEditionId, string serialNumber, string activationCode, string computerName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProductService/ActivateProduct", ReplyAction="http://tempuri.org/IProductService/ActivateProductResponse")]
        System.Threading.Tasks.Task<string> ActivateProductAsync(string productEditionId, string serialNumber, string activationCode, string computerName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProductService/GetSubscriptionDate", ReplyAction="http://tempuri.org/IProductService/GetSubscriptionDateResponse")]
        string GetSubscriptionDate(string productEditionId, string serialNumber, string activationCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProductService/GetSubscriptionDate", ReplyAction="http://tempuri.org/IProductService/GetSubscriptionDateResponse")]
        System.Threading.Tasks.Task<string> GetSubscriptionDateAsync(string productEditionId, string serialNumber, string activationCode);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ProductServiceClient : System.ServiceModel.ClientBase<ProductServiceReference.IProductService>, ProductServiceReference.IProductService {
        
        public ProductServiceClient() {
        }
        
        public ProductServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ProductServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProductServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProductServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string IsUpdateAvailable(string productEditionId, string serialNumber, string activationCode, string computerName, string versionNumber) {
            return base.Channel.IsUpdateAvailable(productEditionId, serialNumber, activationCode, computerName, versionNumber);
        }
        
        public System.Threading.Tasks.Task<string> IsUpdateAvailableAsync(string productEditionId, string serialNumber, string activationCode, string computerName, string versionNumber) {
            return base.Channel.IsUpdateAvailableAsync(productEditionId, serialNumber, activationCode, computerName, versionNumber);
        }
        
        public bool IsConfirmCodeAvailable(string productEditionId, string serialNumber, string activationCode, string computerName) {
            return base.Channel.IsConfirmCodeAvailable(productEditionId, serialNumber, activationCode, computerName);
        }
        
        public System.Threading.Tasks.Task<bool> IsConfirmCodeAvailableAsync(string productEditionId, string serialNumber, string activationCode, string computerName) {
            return base.Channel.IsConfirmCodeAvailableAsync(productEditionId, serialNumber, activationCode, computerName);
        }
        
        public string ActivateProduct(string productEditionId, string serialNumber, string activationCode, string computerName) {
            return base.Channel.ActivateProduct(productEditionId, serialNumber, activationCode, computerName);
        }
        
        public System.Threading.Tasks.Task<string> ActivateProductAsync(string productEditionId, string serialNumber, string activationCode, string computerName) {
            return base.Channel.ActivateProductAsync(productEditionId, serialNumber, activationCode, computerName);
        }
        
        public string GetSubscriptionDate(string productEditionId, string serialNumber, string activationCode) {
            return base.Channel.GetSubscriptionDate(productEditionId, serialNumber, activationCode);
        }
        
        public System.Threading.Tasks.Task<string> GetSubscriptionDateAsync(string productEditionId, string serialNumber, string activationCode) {
            return base.Channel.GetSubscriptionDateAsync(productEditionId, serialNumber, activationCode);
        }
    }
}
