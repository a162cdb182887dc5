using System;
using System.ServiceModel;

[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "3.0.0.0")]
[ServiceContract(ConfigurationName = "IIpcMessageProcessor")]
public interface IIpcMessageProcessor
{
    [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IIpcMessageProcessor/Poke")]
    void Poke();
}
