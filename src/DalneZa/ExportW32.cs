/*
 * Attribute that tags structs, enums, methods or fields with a name, a data string and an ignore
 * flag.
 */
namespace DalneZa {

	using System;

	[AttributeUsage(AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Field)]
	public class ExportW32 : System.Attribute {
		public string Name;
		public string Data;
		public bool Ignore = false;
	}
}
