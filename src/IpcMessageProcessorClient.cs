#pragma warning disable 1591



[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class IpcMessageProcessorClient : System.ServiceModel.ClientBase<IIpcMessageProcessor>, IIpcMessageProcessor {
    
    public IpcMessageProcessorClient() {
    }
    
#if NETFRAMEWORK // ClientBase has no endpoint-configuration constructors on .NET
    public IpcMessageProcessorClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public IpcMessageProcessorClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public IpcMessageProcessorClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
#endif
    public IpcMessageProcessorClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public void Poke() {
        base.Channel.Poke();
    }
}
#pragma warning restore 1591
