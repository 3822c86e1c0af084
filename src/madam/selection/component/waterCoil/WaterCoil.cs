using core.util;

using madam.selection.component;

namespace madam.selection.component.waterCoil
{
	/// <summary>
	/// Order matters only through the explicit id mapping in the coil module, not through the enum
	/// values.
	/// </summary>
	public enum CoilType
	{
		Heater,
		Cooler,
		Evaporator,
		Condenser,
	}

	public interface IWaterCoilCalculator
	{
		ComponentCalculationResult Calculate( int itemId, int versionId, ICoilInput input, ICoilOutput output );
	}
}
