/*
 * Describes a keyed calculator value with settable type and precision.
 */
namespace GarveVik.Shared
{
	public interface ICalculatorVariable 
	{
		string Key {get;}
		object	Value {get;set;}
		DataTypeEnum DataType {get;set;}
		PrecisionEnum Precision {get;set;}
	}
}
