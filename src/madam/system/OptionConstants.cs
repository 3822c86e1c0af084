namespace madam.system {
	public class OptionConstants {
		public OptionConstants() {
		}

		#region Sound program constant
		/// <summary>
		/// If true then show 63Hz in sound total view of SA_SP
		/// </summary>
		public static bool Use63HZInSoundTotal = true;
		#endregion
	}
}
