using core.application;
using core.system;

namespace core.util
{
	/// <summary>
	/// Converts values of a physical quantity between its base unit and the unit shown to the
	/// user. Values are shown in the base unit of their quantity.
	/// </summary>
	public class SIUnitConverter
	{
		/// <summary>
		/// Converts a value in the base unit into the shown unit.
		/// </summary>
		public virtual double GetConverted(int quantityId, double number)
		{
			return number / UnitManager.GetCoefficient(GetCurrentUnitId(quantityId));
		}

		/// <summary>
		/// Converts a value in the shown unit back into the base unit.
		/// </summary>
		public virtual double GetInBaseUnit(int quantityId, double number)
		{
			return number * UnitManager.GetCoefficient(GetCurrentUnitId(quantityId));
		}

		/// <summary>
		/// The unit a value of the quantity is shown in; 0 for a quantity without units.
		/// </summary>
		protected int GetCurrentUnitId(int quantityId)
		{
			return UnitManager.GetBaseUnit(quantityId).id;
		}

		/// <summary>
		/// The symbol of the shown unit in brackets, e.g. "[Pa]".
		/// </summary>
		public string GetSymbolBracketed(int quantityId)
		{
			IApplicationContext context = (IApplicationContext)CurrentApplication.Instance;
			return "[" + UnitManager.GetSymbol(GetCurrentUnitId(quantityId), context.LanguageId) + "]";
		}

		protected UnitManager UnitManager
		{
			get { return CurrentApplication.Instance.UnitManager; }
		}
	}
}
