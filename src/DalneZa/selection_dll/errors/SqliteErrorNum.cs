namespace DalneZa.selection_dll.errors
{
    public enum SqliteErrorNum	: int
			{
			    Empty = 0,	   // header with no specific code
			    CantOpen = 1,	// could not open db
			    
            }
}
