using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace DalneZa
{
        /// <summary>
        /// Identity of the database the library reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8), ExportW32] // Align == 8
        public struct DB_INFO
        {
			/// <summary>
			/// Unique identifier of the database
			/// </summary>
			[Description("Unique identifier of the database")]
			public System.String Guid;
			/// <summary>
			/// Time the database was made (yyyy MMM dd HH:mm:ss)
			/// </summary>
			[Description("Time the database was made (yyyy MMM dd HH:mm:ss)")]
			public System.String Timestamp;
        }
}
