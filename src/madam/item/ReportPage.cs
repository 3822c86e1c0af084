/*
 * Describes the columns of a report page. A ReportColumn holds a header name plus either a
 * quantity id or an explicit unit, and GetAsText builds a header from them through the application
 * context. ReportColumnCollection adds Add overloads that create a column, append it and return
 * it. ReportPage pairs a name with one such collection.
 */
using System.Collections.Generic;
using core.res;
using core.application;

namespace madam.item
{
    /// <summary>
    /// All fields are readonly and are set only by the two full constructors, which the shorter
    /// ones chain to.
    /// </summary>
    public class ReportColumn
    {
        public readonly IGUIText Name;
        public readonly int QuantityId;
        public readonly bool NonBreakable;
        public readonly IGUIText Unit;
        public readonly object Data;

        public ReportColumn(IGUIText name, int quantityId, bool nonBreakable, object data)
        {
            Name = name;
            QuantityId = quantityId;
            NonBreakable = nonBreakable;
            // With a quantity id the unit stays empty, so GetAsText uses the quantity symbol.
            Unit = GUIResourceString.Empty;
            Data = data;
        }

        public ReportColumn(IGUIText name, IGUIText unit, bool nonBreakable, object data)
        {
            Name = name;
            // A quantity id of 0 means none, so GetAsText falls back to Unit.
            QuantityId = 0;
            NonBreakable = nonBreakable;
            Unit = unit;
            Data = data;
        }

        public ReportColumn(IGUIText name) : this(name, 0, false, null) { }

        public ReportColumn(IGUIText name, bool nonBreakable) : this(name, 0, nonBreakable, null) { }

        public ReportColumn(IGUIText name, int quantityId) : this(name, quantityId, false, null) { }

        public ReportColumn(IGUIText name, IGUIText unit) : this(name, unit, false, null) { }

        public ReportColumn(IGUIText name, int quantityId, object data) : this(name, quantityId, false, data) { }

        /// <summary>
        /// A quantity id beats a unit. A name "Flow" with a unit "Pa" gives "Flow\n[Pa]"; with
        /// neither, only the name is returned.
        /// </summary>
        public string GetAsText(IApplicationContext applicationContext)
        {
            string output = applicationContext.Str(Name);
            
            if (QuantityId != 0)
                output += "\n" + applicationContext.UnitConverter.GetSymbolBracketed(QuantityId);
            else if (!Unit.IsEmpty)
                output += "\n[" + applicationContext.Str(Unit) + "]";

            return output;
        }
    }


    public class ReportColumnCollection : List<ReportColumn>
    {
        /// <summary>
        /// Each overload returns the column it created, so the caller can keep a reference to it.
        /// </summary>
        public ReportColumn Add(IGUIText name, int quantityId, object data)
        {
            ReportColumn value = new ReportColumn(name, quantityId, data);
            Add(value);
            return value;
        }

        public ReportColumn Add(IGUIText name, int quantityId)
        {
            ReportColumn value = new ReportColumn(name, quantityId);
            Add(value);
            return value;
        }

        public ReportColumn Add(IGUIText name, IGUIText unit)
        {
            ReportColumn value = new ReportColumn(name, unit);
            Add(value);
            return value;
        }

        public ReportColumn Add(IGUIText name, bool nonBreakable)
        {
            ReportColumn value = new ReportColumn(name, nonBreakable);
            Add(value);
            return value;
        }

        public ReportColumn Add(IGUIText name)
        {
            ReportColumn value = new ReportColumn(name);
            Add(value);
            return value;
        }
    }

    public class ReportPage
    {
        /// <summary>
        /// The reference is readonly, but columns can still be added to or removed from the
        /// collection.
        /// </summary>
        public readonly ReportColumnCollection Columns;
        public IGUIText Name;

        public ReportPage(IGUIText name)
        {
            Name = name;
            Columns = new ReportColumnCollection();
        }
    }
}
