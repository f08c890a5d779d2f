namespace IntelliFile4
{
    /// <summary>
    /// Grid positions used by the dual TV setup: row 0 of its grids is the header, so the one TV
    /// row is row 1, and -1 selects no row.
    /// </summary>
    public class C5Const
    {
        public const int GRID_ROW_ONE = 1;
        public const int GRID_COLUMN_ZERO = 0;
        public const int SELECTED_ROW_NONE = -1;
    }
}
