/*
 * Maps one row of the [object] table, holding an integer id and a type stored as a 16-bit integer,
 * onto a `DBBaseObject`. Fields can be filled from a data reader, an object array, serialization
 * info, or by loading by id. The class also builds SELECT, INSERT, UPDATE and DELETE statements.
 * `Insert` and `Update` first call `BeforeValidate` (which normalizes), then `AutoValidate`, then
 * `Validate`, all of which subclasses may override. Serialization, `GetSerializationData` and the
 * array constructor all use the order id then type, the same as `Columns`.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.Text;
using core;
using core.db;
using core.res;
using core.web;
using db.table;
using madam;

namespace db.table {
    [Serializable]
    public class _T_object : DBBaseObject, ISerializable, IViewStateSerializable {
        /// <summary>
        /// `Count` and the id-then-type order must match `Read` and the array constructor.
        /// </summary>
        public class Columns {
            public const string id = "id";
            public const string type = "type";
            public static int Count { get { return 2; } }
        }

        public class SQLColumns {
            public const string id = "[id]";
            public const string type = "[type]";
        }

        protected int f_id;
        protected ObjectType f_type;

        public virtual int id {
            get { return f_id; }
            set { f_id = value; }
        }

        public virtual ObjectType type {
            get { return f_type; }
            set { f_type = value; }
        }

        /// <summary>
        /// "object" is the table name handed to the base class.
        /// </summary>
        public _T_object()
            : base("object") {
            Reset();
        }

        public _T_object(ISIDBProvider provider)
            : base(provider, "object") {
            Reset();
        }

        /// <summary>
        /// Reads key "0" as Int32 and key "1" as Int16, mirroring `GetObjectData`.
        /// </summary>
        public _T_object(SerializationInfo info, StreamingContext context)
            : base("object") {
            f_id = info.GetInt32("0");
            f_type = (ObjectType)info.GetInt16("1");
        }

        public _T_object(object[] data)
            : this(data, 0) {
        }

        /// <summary>
        /// `offset` lets the row be read from a wider array. For example, with offset 3, the id
        /// comes from data[3] and the type from data[4]. The type cell must be a boxed short,
        /// because unboxing to short fails on a boxed int.
        /// </summary>
        public _T_object(object[] data, int offset)
            : base("object") {
            f_id = (int)data[offset];
            f_type = (ObjectType)(short)data[1 + offset];
        }

        /// <summary>
        /// Id 0 means a new, unsaved object and only resets the fields. Any other id must exist, or
        /// `EC_NOT_FOUND` is raised.
        /// </summary>
        public _T_object(ISIDBProvider provider, int Id)
            : base(provider, "object") {
            if (Id != 0) {
                if (!Load(Id)) {
                    SIException.Raise(SIException.EErrorCode.EC_NOT_FOUND,
                                      new GUIResourceString("error.not_found"));
                }
            }
            else {
                Reset();
            }
        }

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue("0", f_id);
            info.AddValue("1", (Int16)f_type);
        }

        public virtual object[] GetSerializationData() {
            return new object[] { f_id, (Int16)f_type };
        }

        #endregion

        #region IViewStateSerializable Members

        /// <summary>
        /// The value must already have the field's type, because it is cast directly. Unknown names
        /// throw `InvalidOperationException`.
        /// </summary>
        public void SetProperty(String propertyName, Object v) {
            switch (propertyName) {
                case "id":
                    f_id = (int)v;
                    break;
                case "type":
                    f_type = (ObjectType)v;
                    break;
                default:
                    throw new InvalidOperationException("Invalid property name: " + propertyName);
            }
        }

        public Object GetProperty(String sPropName) {
            switch (sPropName) {
                case "id":
                    return f_id;
                case "type":
                    return f_type;
                default:
                    throw new InvalidOperationException("Invalid property name: " + sPropName);
            }
        }

        #endregion

        /// <summary>
        /// An id of 0 marks the object as unsaved, and `Insert` replaces that 0 with `NextId`.
        /// </summary>
        public void Reset() {
            f_id = 0;
            f_type = ObjectType.None;
        }

        /// <summary>
        /// The id is set before the query, so after a failed load the object still holds the
        /// requested id.
        /// </summary>
        public bool Load(int Id) {
            id = Id;
            String filter = "[id]=" + ToSql(Id);
            return LoadOnWhere(filter);
        }

        /// <summary>
        /// `filter` is appended as raw SQL after WHERE, so the caller must pass a complete,
        /// properly quoted condition.
        /// </summary>
        public bool LoadOnWhere(String filter) {
            StringBuilder query = new StringBuilder();
            query.Append("SELECT *");
            query.Append(" FROM [object] ");
            query.Append(" WHERE " + filter);
            return LoadOnSql(query.ToString());
        }

        /// <summary>
        /// The id is read at `startColumn` and the type as Int16 in the next column, so a joined
        /// row can start this object's columns anywhere.
        /// </summary>
        public override void Read(IDataReader reader, int startColumn) {
            f_id = reader.GetInt32(startColumn);
            f_type = (ObjectType)reader.GetInt16(startColumn + 1);
        }

        /// <summary>
        /// The hooks run before any SQL is built, so a failing `Validate` stops the insert.
        /// </summary>
        public virtual void Insert() {
            BeforeValidate(ESqlOperationType.OP_INSERT);
            AutoValidate(ESqlOperationType.OP_INSERT);
            Validate(ESqlOperationType.OP_INSERT);
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO [object] ");
            sql.Append("(");
            sql.Append("[id], [type]");
            sql.Append(")");

            if (f_id == 0)
            {
                // A new id is taken only when none was set. The caller can read the assigned id
                // afterwards.
                f_id = NextId;
            }

            sql.Append(" VALUES (");
            sql.Append(f_id.ToString());
            sql.Append(", " + ((Int16)f_type).ToString());
            sql.Append(")");
            DB.ExecuteCommand(sql.ToString());

        }

        /// <summary>
        /// Only the type is written, keyed by id. The row count from `ExecuteCommand` is returned,
        /// so 0 means no row had this id.
        /// </summary>
        public virtual int Update() {
            BeforeValidate(ESqlOperationType.OP_UPDATE);
            AutoValidate(ESqlOperationType.OP_UPDATE);
            Validate(ESqlOperationType.OP_UPDATE);
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE [object] SET ");
            sql.Append("[type]=" + ((Int16)f_type).ToString());
            String where = "[id]=" + f_id.ToString();
            sql.Append(" WHERE " + where);
            return DB.ExecuteCommand(sql.ToString());
        }

        /// <summary>
        /// Runs no validation hooks, and raises `EC_NOT_FOUND` when no row was deleted.
        /// </summary>
        public virtual void Delete() {
            String where = "[id]=" + f_id.ToString();
            String sql = "DELETE FROM [object] WHERE " + where;
            if (DB.ExecuteCommand(sql) < 1) {
                SIException.Raise(SIException.EErrorCode.EC_NOT_FOUND);
            }
        }

        //Called just before validation. Do not fail here.
        public virtual void BeforeValidate(DBBaseObject.ESqlOperationType eOpType) {
            // An override of `BeforeValidate` that does not call the base skips `NormalizeFields`.
            NormalizeFields();
        }

        //Here, data in fields are normalized. Do not fail here.
        public virtual void NormalizeFields() {
        }

        // can fail here
        public virtual void AutoValidate(DBBaseObject.ESqlOperationType eOpType) {
        }

        //Here, normalized data should be conform to business. Can fail.
        public virtual void Validate(DBBaseObject.ESqlOperationType eOpType) {
        }

    }
}
