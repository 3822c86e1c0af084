using core.application;
using core.util;


namespace DalneZa
{    
    [ExportW32]
    public enum ErrorCode
    {
        ALL_OK = 0, // Request returned without error.         

        DATABASE_ERROR = 1, // An error occured while accessing the database.         

        INVALID_INPUT = 2, // The arguments submitted with the request are invalid.         

        /// <summary>
        /// Use where a specific item id or key did not resolve.
        /// </summary>
        ITEM_NOT_FOUND = 3, // More specific version of INVALID_INPUT.         

        ITEM_OUT_OF_WORKING_RANGE = 4, // The working point could not be reached because it will result in (e.g.) too much noise, current etc.         

        OTHER_ERROR = 5, // A code returned when an unexpected error occurs.         

        //
        // To make this list clear to the reader:
        //  0-9 are normal (no) errors
        // 10-29 are warning messages that appear in conjunction with ALL_OK, normally to show
        //		 that the request succeeded, and returned some valid data, yet that there
        //		 is some abnormal situation that needs the user's attention.
        //

        OK_WITH_WARNINGS = 10, // Ditto, extra warnings can be found in the item's warning  collection property.         

    };
}
