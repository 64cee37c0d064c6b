/*
 * Declares a WCF service contract with a single operation that takes a byte array and returns a
 * byte array.
 */
using System.ServiceModel;
using System.Reflection;

[ServiceContract()]
[Obfuscation(Exclude = true, StripAfterObfuscation = false)]
public interface IDataProcessor
{
	[Obfuscation(Exclude = true, StripAfterObfuscation = false)]
	[OperationContract]
	byte[] ProcessData(byte[] data);
}
