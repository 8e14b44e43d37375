/// <summary>
/// Holds the dimensions and jewel-type count of a board; createNew fixes the size at DEFAULT_COLS
/// by DEFAULT_ROWS (7×7) and takes only the type count. The parameterless constructor leaves all
/// three values at 0.
/// </summary>
[System.Serializable]
public class JewelGameBoard {
    public const int DEFAULT_COLS = 7;
    public const int DEFAULT_ROWS = 7;
    public const int DEFAULT_NUMJEWELTYPES = 6;
    private int cols;
    private int rows;
    private int numJewelTypes;

    public static JewelGameBoard createNew (int newNumJewelTypes)
    {
        JewelGameBoard board = new JewelGameBoard(DEFAULT_COLS, DEFAULT_ROWS, newNumJewelTypes);
       
        board.numJewelTypes = newNumJewelTypes;

        return board;
    }

    public virtual int getItemNumbers()
    {
        // For the default board this is 7 × 7 = 49; a board made with the empty constructor gives
        // 0.
        return getCols() * getRows();
    }

    public virtual int getCols()
    {
        return cols;
    }

    public virtual int getRows()
    {
        return rows;
    }

    public virtual int getNumJewelTypes()
    {
        return numJewelTypes;
    }

    public JewelGameBoard()
    {
    }

    public JewelGameBoard (int colsInfo, int rowsInfo, int numJewelTypesInfo)
    {
        cols = colsInfo;
        rows = rowsInfo;
        numJewelTypes = numJewelTypesInfo;
    }
}
