using System;

namespace madam.db.table
{
	/// <summary>
	/// Class mapping on database table nominalData.
	/// 
	/// Nominal data is read only, so insert is overridden to give exceptions.
	/// </summary>
	public class T_nominalData : global::db.table._T_nominalData
	{
		public T_nominalData()
			:base()
		{
		}

		public T_nominalData(object [] data)
			:base(data)
		{
		}
		
		public T_nominalData(core.db.ISIDBProvider provider)
			:base(provider)
		{
		}

		/// <summary>
		/// Overrides Insert so the rated data can never be written through this class; an insert
		/// always raises an error.
		/// </summary>
		public override void Insert()
		{
			core.SIException.Raise( new core.res.GUIString("System error"), new InvalidOperationException("Nominal data is only for reading"));
		}

	}
}
