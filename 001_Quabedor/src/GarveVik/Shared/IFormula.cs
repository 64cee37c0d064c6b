namespace GarveVik.Shared
{
	/// <summary>
	/// Summary description for IFormula.
	/// </summary>
	public interface IFormula
	{
		ICalculatorVariable TargetVariable {get;set;}
		/// <summary>
		/// Read-only reference: callers change the parameter list through its members, never by
		/// replacing the collection.
		/// </summary>
		VariableCollection ParameterVariables {get;}
		string Expression {get;set;}
		string	FormattedExpression {get;}
	}
}
