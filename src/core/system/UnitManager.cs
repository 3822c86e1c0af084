using System;
using core.util;
using System.Collections.Generic;
using core.db;
using core.application;

namespace core.system
{
	/// <summary>
	/// Physcal unit manager. implements loading and access to units and unit types.
	/// </summary>
	/// <seealso cref="IUnit"/>
	/// <seealso cref="IDbDictionary"/>
	public abstract class UnitManager
	{
		/// <summary>
		/// m_UnitData is keyed by quantity id, then unit id. m_DictionaryData is keyed by language,
		/// then text id. m_BaseUnits maps a quantity to its base unit id, and m_UnitMap maps a unit
		/// id to its unit.
		/// </summary>
		protected Hashtree<int, int, IUnit> m_UnitData;
		protected Hashtree<int, int, string> m_DictionaryData;
		protected Dictionary<int, int> m_BaseUnits;
		protected Dictionary<int, IUnit> m_UnitMap;

		/// <summary>
		/// Create and initilaize unit manager
		/// </summary>
		public UnitManager()
		{
			m_UnitData = new Hashtree<int, int, IUnit>();
			m_DictionaryData = new Hashtree<int, int, string>();
			m_BaseUnits = new Dictionary<int, int>();
			m_UnitMap = new Dictionary<int, IUnit>();
		}

		/// <summary>
		/// Initilaize unit manager
		/// </summary>
		public virtual void Initialize()
		{
			// The provider is disposed right after loading, and m_Initialized is set only if
			// LoadData returns without throwing.
			using(ISIDBProvider db = CurrentApplication.Instance.CreateDBProvider()) LoadData(db);
			m_Initialized = true;
		}

		/// <summary>
		/// Load units and unit types from given DB provider.
		/// </summary>
		/// <param name="db">Database provider</param>
		public void LoadData(ISIDBProvider db)
		{
			// Units must be loaded first because their symbol ids choose which dictionary rows are
			// fetched.
			List<IUnit> units = LoadUnits(db);
			List<int> dictionaryIds = new List<int>();
			foreach (IUnit un in units)
			{
				// A later unit with the same id overwrites an earlier one. If several units of a
				// quantity are flagged as base, the last one loaded becomes its base unit.
				m_UnitData[un.quantityId, un.id] = un;
				dictionaryIds.Add(un.symbolId);
				if (un.isBase) m_BaseUnits[un.quantityId] = un.id;
				m_UnitMap[un.id] = un;
			}
			List<IDbDictionary> entries = LoadDictionary(db, dictionaryIds);
			foreach (IDbDictionary entry in entries)
			{
				m_DictionaryData[entry.lang, entry.id] = entry.text;
			}
			// Raised only after both tables are filled, so handlers see complete data.
			OnDataChange(this, EventArgs.Empty);
		}

		/// <summary>
		/// Get data about a unit by the unit id
		/// </summary>
		/// <param name="unitId">Id of the requested unit</param>
		/// <returns>Data about the unit. NULL if not found</returns>
		public IUnit GetUnit(int unitId)
		{
			// Id 0 means "no unit" and yields an EmptyUnit with coefficient 1, so a conversion
			// through it leaves values unchanged. Any other unknown id is passed to
			// SISystemException.Raise.
			if (unitId == 0) return new EmptyUnit();
			IUnit unit;
			m_UnitMap.TryGetValue(unitId, out unit);
			if (unit == null) SISystemException.Raise(new ArgumentOutOfRangeException("Invalid unit id: " + unitId));
			return unit;
		}

		/// <summary>
		/// Get coefficient of a unit by the unit id
		/// </summary>
		/// <param name="unitId">Id of the requested unit</param>
		/// <returns>Coefficient</returns>
		public double GetCoefficient(int unitId)
		{
			return GetUnit(unitId).coefficient;
		}

		/// <summary>
		/// Get string symbol of a unit by the unit id
		/// </summary>
		/// <param name="unitId">Id of the requested unit</param>
		/// <param name="langId">Language id</param>
		/// <returns>Symbol string. NULL if not found</returns>
		public string GetSymbol(int unitId, int langId)
		{
			// Id 0 yields an empty symbol rather than an error.
			if (unitId == 0) return string.Empty;
			IUnit unit;
			m_UnitMap.TryGetValue(unitId, out unit);
			if (unit == null) SISystemException.Raise(new ArgumentOutOfRangeException("Invalid unit id: " + unitId));

			string sym = m_DictionaryData[langId, unit.symbolId];
			// When the requested language has no symbol, the English text is used. Only when both
			// are missing is the error raised.
			if (sym == null) sym = m_DictionaryData[res.GUITextManager.ConstId.English, unit.symbolId];
			if (sym == null) SISystemException.Raise(new ArgumentNullException("Symbol not found"));
			return sym;
		}

		/// <summary>
		/// Get all physical quantities
		/// </summary>
		/// <returns>Collection of physcal quantities</returns>
		public List<int> GetAllQuantitiesId()
		{
			List<int> quantities = new List<int>();
			foreach (int i in m_UnitData.RootKeys) quantities.Add(i);
			return quantities;
		}

		/// <summary>
		/// Get units for a specific physical quantity.
		/// </summary>
		/// <param name="quantityId">Identifier of the physical quantity.</param>
		/// <returns>Collection of units for the underlying quantity.</returns>
		public List<IUnit> GetQuantityUnits(int quantityId)
		{
			List<IUnit> units = new List<IUnit>();
			// An unknown quantity yields a list with one EmptyUnit rather than an empty list.
			IDictionary<int, IUnit> unitCol = m_UnitData[quantityId];
			if (unitCol == null)
			{
				units.Add(new EmptyUnit());
				return units;
			}
			foreach (IUnit un in unitCol.Values) units.Add(un);
			return units;
		}

		/// <summary>
		/// Get the base unit for a physical quantity.
		/// </summary>
		/// <param name="quantityId">Identifier of the physical quantity.</param>
		/// <returns>Base unit for the specified physcal quantity. An empty unit if not available.</returns>
		/// <seealso cref="IUnit"/>
		public IUnit GetBaseUnit(int quantityId)
		{
			int unitId = 0;
			// A quantity without a base unit gets an EmptyUnit. Its id of 0 makes GetBaseSymbol
			// return an empty string instead of raising.
			if (m_BaseUnits.TryGetValue(quantityId, out unitId)) return m_UnitMap[unitId];
			else return new EmptyUnit();
		}

		/// <summary>
		/// Gets the string symbol for the base unit of a physical quantity.
		/// </summary>
		/// <param name="quantityId">Identifier of the physcal quantity.</param>
		/// <param name="langId">Language identifier for the symbol.</param>
		/// <returns>String symbol of the base unit. Empty if not available.</returns>
		public string GetBaseSymbol(int quantityId, int langId)
		{
			return GetSymbol(GetBaseUnit(quantityId).id, langId);
		}

		/// <summary>
		/// A delegate to be invoked when unit properties or physical properties change.
		/// </summary>
		public event EventHandler DataChange;

		/// <summary>
		/// When implemented in an inherited class, returns the collection of available units.
		/// </summary>
		/// <param name="db">Database provider for loading the data.</param>
		/// <returns>Collection of the available units.</returns>
		protected abstract List<IUnit> LoadUnits(ISIDBProvider db);

		/// <summary>
		/// When implemented in an inherited class, returns the collection of available dictionary entries.
		/// </summary>
		/// <param name="db">Database provider for loading the data.</param>
		/// <param name="unitIds">Collection of unit identifiers.</param>
		protected abstract List<IDbDictionary> LoadDictionary(ISIDBProvider db, List<int> unitIds);

		/// <summary>
		/// Set only by Initialize. Calling LoadData directly leaves it unchanged.
		/// </summary>
		protected bool m_Initialized = false;

		/// <summary>
		/// Function called when the data is chagned. It fires the DataChange event.
		/// </summary>
		protected virtual void OnDataChange(object sender, EventArgs args)
		{
			// The null check skips invocation when nothing is subscribed. The subscriber count is
			// logged before the handlers run.
			if (DataChange != null)
			{
                Delegate[] invlist = DataChange.GetInvocationList();
                core.application.CurrentApplication.Instance.EventLog.Log(invlist.Length + " delegates", "system");
                DataChange(sender, args);
			}
		}

		/// <summary>
		/// An empty unit substition for units that do not have matches.
		/// </summary>
		protected class EmptyUnit : IUnit
		{
			/// <summary>
			/// Return a constant zero
			/// </summary>
			public int id { get { return 0; } }
			/// <summary>
			/// Return a constant zero
			/// </summary>
			public int quantityId { get { return 0; } }
			/// <summary>
			/// Return a constant zero
			/// </summary>
			public int symbolId { get { return 0; } }
			/// <summary>
			/// Return a constant one
			/// </summary>
			public double coefficient { get { return 1d; } }
			/// <summary>
			/// Return a constant true
			/// </summary>
			public bool isBase { get { return true; } }

			/// <summary>
			/// Return a constant true
			/// </summary>
			public bool Load(int id, int languageId)
			{
				// There is nothing to load, so any id and language report success.
				return true;
			}
		}
	}
}
