using core.db;
using core.system;

namespace madam.db.table
{
    public class T_unit : global::db.table._T_unit, core.system.IUnit
    {
        #region Constants
        /// <summary>
        /// Fixed ids of the common unit records; each value is used as a database key, so
        /// renumbering one makes callers load a different unit.
        /// </summary>
        public struct ConstantId
        {
            public const int LS = 1;
            public const int AMPERE = 2;
            public const int WATT = 3;
            public const int PASCAL = 4;
            public const int RPM = 5;
            public const int VOLT = 6;
            public const int HERTZ = 7;
            public const int PHASE = 8;
            public const int CELSIUS = 9;
            public const int DECIBEL = 10;
            public const int KG = 11;
            public const int MICROFAHRAD = 12;
            public const int FAHRENHEIT = 13;
            public const int UNIT_SONE = 14;
            public const int KWM3S = 15;
            public const int PERCENT = 16;
        };

        private const string CONFIG_UNIT_PROPERTY = "units";
        #endregion Constants

        #region Constructors
        /// <summary>
        /// Initialize a new instance of this class.
        /// </summary>
        public T_unit() { }

        /// <summary>
        /// Initialize a new instance of this with a specific database provider.
        /// </summary>
        /// <param name="provider">An SI database provider.</param>
        public T_unit(ISIDBProvider provider) : base(provider) { }

        /// <summary>
        /// Initialize a new instance of this class with specified values of each class member.
        /// </summary>
        /// <param name="data">An array that holds values of each class member.</param>
        public T_unit(object[] data) : base(data) { }

        /// <summary>
        /// Initialize a new instance of this class with a specific database provider and key.
        /// The data is loaded from database by the specified key.
        /// </summary>
        /// <param name="provider">An SI database provider.</param>
        /// <param name="id">Unit id.</param>
        public T_unit(ISIDBProvider provider, int id) : base(provider, id) { }
        #endregion Constructors

        #region Validate
        /// <summary>
        /// Validate class member values.
        /// </summary>
        /// <param name="eOpType">Sql operation type.</param>
        public override void Validate(core.db.DBBaseObject.ESqlOperationType eOpType) { }
        #endregion Validate

        #region Properties
        /// <summary>
        /// No constructor sets this field, so it stays false until assigned through isBase.
        /// </summary>
        protected bool m_IsBase;

        public bool isBase
        {
            get { return m_IsBase; }
            set { m_IsBase = value; }
        }

        /// <summary>
        /// Read-only view of the s_symbol column inherited from the base record.
        /// </summary>
        public int symbolId
        {
            get { return s_symbol; }
        }

        #endregion Properties

        /// <summary>
        /// The languageId argument is not used; the record is loaded by id alone, so every language
        /// gets the same row and the same result as Load(id).
        /// </summary>
        public bool Load(int id, int languageId)
        {
            return Load(id);
        }

        /// <summary>
        /// Read-only view of the inherited quantity_id column.
        /// </summary>
        public int quantityId
        {
            get { return quantity_id; }
        }

    }
}
