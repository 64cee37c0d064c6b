namespace GarveVik.Shared
{
	/// <summary>
	/// Summary description for ICalculator.
	/// </summary>
	public interface ICalculator
	{
		/// <summary>
		/// Formulas are exposed for direct editing; changes take effect only through the
		/// calculator's own methods.
		/// </summary>
		FormulaCollection Formulas{get;}
		void BatchCalculate();
		void Sort ();
		void EnableImmediateCalculate();
		void DisableImmediateCalculate();
}
}
