/*
 * Table row class for object specifications that passes construction from a provider, a raw data
 * array or a provider and object id to the generated base class.
 */
using System.Web;

using core.db;

namespace madam.db.table
{
	/// <summary>
	/// Summary description for T_objectSpecification
	/// </summary>
	public class T_objectSpecification : global::db.table._T_objectSpecification
	{
		public T_objectSpecification(core.db.ISIDBProvider provider) : base(provider) { }

		public T_objectSpecification(object[] data) : base(data) { }

		public T_objectSpecification(core.db.ISIDBProvider provider, int objectId) : base(provider, objectId) { }

		/// <summary>
		/// Validate makes no checks here, so any field values pass for every operation type.
		/// </summary>
		public override void Validate(DBBaseObject.ESqlOperationType eOpType)
		{
		}
	}
}
