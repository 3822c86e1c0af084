namespace madam
{
	/// <summary>
	/// How the parts of an air handling unit are stored.
	/// </summary>
	public class AHUStorage
	{
		/// <summary>
		/// Ids of the parts, as the component lookups take them in place of a version: a part
		/// that every version of a unit shares is stored under version 0.
		/// </summary>
		public struct UnitId
		{
			public const int HeatExchanger = 0;
		}
	}
}
