/*
 * A setpoint that also carries the function directions it covers and the direction that was
 * calculated.
 */
using System.Collections.Generic;
using db.table;

namespace madam.selection
{
    public interface IAHUSetpoint : ISetpoint
    {
        FunctionDirection CalculatedDirection { get; set; }
        ICollection<FunctionDirection> Directions { get; }
    }
}
