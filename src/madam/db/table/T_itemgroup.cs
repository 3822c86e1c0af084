using core.db;
using core;
namespace madam.db.table
{
	/// <summary>
	/// The entity for the table itemgroup
	/// </summary>
	public class T_itemgroup : global::db.table._T_itemgroup
	{
		#region Default Constructor
		/// <summary>
		/// Leaves every field at the base class defaults; nothing is read from the database.
		/// </summary>
		public T_itemgroup()
		{
		}
		#endregion
		#region Constructors using database record
		/// <summary>
		/// Initializes a new instance of the <see cref="T_itemgroup"/> class.
		/// </summary>
		/// <param name="data">The record from the database.</param>
		public T_itemgroup(object[] data) : base(data) {}
        /// <summary>
        /// Initializes a new instance of the <see cref="T_itemgroup"/> class.
        /// </summary>
        /// <param name="provider">The database connection.</param>
        public T_itemgroup(ISIDBProvider provider) : base(provider) { }
		#endregion
		/// <summary>
		/// Initializes a new instance of the <see cref="T_itemgroup"/> class.
		/// </summary>
		/// <param name="provider">The database connection.</param>
		/// <param name="id">The id of the record to be opened for the provider connection.</param>
		public T_itemgroup(ISIDBProvider provider, int id) : base (provider, id) {}

        /// <summary>
        /// Holds only const ids, so it never needs an instance; read them as
        /// T_itemgroup.ConstantId.Fan. Const values are copied into calling assemblies when they
        /// compile, so changing one needs every user rebuilt.
        /// </summary>
        public struct ConstantId
        {
            /// <summary>
            /// Fan ids are not one block (80–82, then 130–133), so a numeric range cannot test for
            /// a fan group.
            /// </summary>
            public const int Fan = 80;
            public const int FanTypes = 81;
            public const int FanOptions = 82;
            public const int FanElectronicRegulated = 130;
            public const int FanStepless = 132;
            public const int FanTransformer = 133;

            public const int ElectricHeater = 95;
            public const int ElectricHeaterDuctConnection = 96;

            public const int HeatingCoil = 100;
            public const int HeatingCoilDuctConnection = 101;

            public const int CoolingCoil = 105;
            public const int CoolingCoilDuctConnection = 106;

            public const int Diffuser = 114;
            public const int DiffuserDirection = 115;
            public const int DiffuserMount = 116;
            public const int DiffuserDirectionSupply = 117;
            public const int DiffuserDirectionExhaust = 118;

            /// <summary>
            /// Heat recovery ids also split: 122–127, then 140–141.
            /// </summary>
            public const int HeatRecoveryUnit = 122;
            public const int HeatRecoveryUnitHeatingType = 123;
            public const int HeatRecoveryUnitHeatingTypeElectric = 124;
            public const int HeatRecoveryUnitHeatingTypeWaterCoil = 125;
            public const int HeatRecoveryUnitElectronicRegulated = 127;
            public const int HeatRecoveryUnitMountingType = 140;
            public const int HeatRecoveryUnitExchangerType = 141;
        }
	}
}
