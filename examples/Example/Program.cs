using System;
using DalneZa;

namespace Example
{
	/// <summary>
	/// Calls the library's entry points as a caller of the DLL does and prints what comes back.
	/// </summary>
	public class Program
	{
		public static void Main(string[] args)
		{
			Console.WriteLine("Library version: " + Selection.GetVersion());

			DB_INFO info = new DB_INFO();
			int code = Selection.GetDBinfo(ref info);
			Console.WriteLine("DataBaseInfo: " + code + ", guid " + info.Guid + ", made " + info.Timestamp);

			Console.WriteLine("Items: " + string.Join(", ", Helpers.ItemNumbers()));
			Console.WriteLine("ItemID(\"HRU-500\", 2) = " + Helpers.ItemID("HRU-500", 2));
			Console.WriteLine("ItemID(\"HRU-500\", 7) = " + Helpers.ItemID("HRU-500", 7));
			Console.WriteLine("ItemID(\"4853\") = " + Helpers.ItemID("4853"));
			Console.WriteLine("VersionID(105) = " + Helpers.VersionID(105));
			Console.WriteLine("Error codes:");
			Helpers.PrintErrorCodes();
		}
	}
}
