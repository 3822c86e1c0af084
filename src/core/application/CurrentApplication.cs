/*
 * Holds one process-wide IApplication that any code can read through Instance; only code in the
 * same assembly can replace it, via SetInstance.
 */
namespace core.application {
	public class CurrentApplication {
	
		protected static IApplication m_Instance;

		private CurrentApplication() {}

		public static IApplication Instance {
			get {
				return m_Instance;
			}
		}

		internal static void SetInstance(IApplication instance) {
			m_Instance=instance;
		}

	}
}
