using System;
using System.IO;
using Xunit;

// Some tests move the database away from the DLL, so no two tests run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalneZa.Tests
{
	/// <summary>
	/// Moves BelroVik.db away from the library for the life of the object, as on a machine where
	/// the file is missing.
	/// </summary>
	internal sealed class DatabaseFile : IDisposable
	{
		private readonly string m_Path = Path.Combine(Helpers.GetExecutingAssemblyPath, "BelroVik.db");

		private DatabaseFile()
		{
			File.Move(m_Path, m_Path + ".away");
		}

		public static DatabaseFile Missing()
		{
			return new DatabaseFile();
		}

		public void Dispose()
		{
			File.Move(m_Path + ".away", m_Path);
		}
	}
}
