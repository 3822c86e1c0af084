namespace madam.selection
{
	/// <summary>
	/// This class holds a named custom parameter for setpoint calculations.
	/// </summary>
	public class SetpointCustom
	{
		/// <summary>
		/// Both fields are readonly; a changed parameter needs a new instance.
		/// </summary>
		public readonly string Name;
		public readonly object Value;

		public SetpointCustom(string name, object value)
		{
			Name = name;
			Value = value;
		}
	}
}
