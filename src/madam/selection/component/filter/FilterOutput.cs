/*
 * Holds filter calculation results: design, starting and terminal pressure drops, air velocity,
 * and three dimensions, all defaulting to zero.
 */
using core;
using core.util;

using db.table;

namespace madam.selection.component.filter
{
    public class FilterOutput
    {
        public double AirPressureDropDesign = 0;
        public double AirPressureDropStarting = 0;
        public double AirPressureDropTerminal = 0;
        public double AirVelocity = 0;
        public double Width = 0;
        public double Height = 0;
        public double Depth = 0;
    }
}
