using System.Collections.Generic;

namespace madam.selection.component
{
	/// <summary>
	/// The component modules of the application; each registers itself when it is made.
	/// </summary>
	public class ComponentModuleCollection
	{
		protected static List<ComponentModule> m_Modules = new List<ComponentModule>();

		private ComponentModuleCollection()
		{
		}

		public static void Register(ComponentModule module)
		{
			lock (m_Modules)
				m_Modules.Add(module);
		}

		/// <summary>
		/// The modules of the type, e.g. "heat exchanger", in the order they registered.
		/// </summary>
		public static ICollection<ComponentModule> GetComponentsOfType(string type)
		{
			List<ComponentModule> result = new List<ComponentModule>();
			lock (m_Modules)
			{
				foreach (ComponentModule module in m_Modules)
				{
					if (module.Type == type)
						result.Add(module);
				}
			}
			return result;
		}
	}
}
