/*
 * Runs a 7×7 match-three board stored as a flat int array indexed row * cols + col, holding jewel
 * types 0 to 5. createNew fills the board so that no three-in-a-line exists and at least one move
 * does, then looks for a hint pair. Move checks swap two cells in the live array, measure chains
 * with checkChain and swap back, so the array is briefly changed inside canSwap. getChains and the
 * bomb variants all return one value per position in the same layout: the bomb variants mark fixed
 * regions or one jewel type. A combo counter and a score are kept beside the board.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class JewelGame {
    public const int cols = 7;
    public const int rows = 7;
    public const int numJewelTypes = 6;

    public const int baseScore = 100;

    private int score;
    private int[] jewels;
    /// <summary>
    /// The hint pair written by canJewelNotify, lower index first; both hold 0 until a hint is
    /// found and keep their old values when a search finds none.
    /// </summary>
    private int notifyPosition1;
    private int notifyPosition2;

    public const int GOOD = 0;
    public const int COOL = 2;
    public const int PERFECT = 3;

    /// <summary>
    /// 连击统计暂时先放在这里
    /// </summary>
    private int currentDoubleHit;
    /// <summary>
    /// true extends the streak by one and false resets it to zero; getCurrentDoubleHitAddValue
    /// reads the resulting count.
    /// </summary>
    public virtual void  updateDoubleHitInfo ( bool  add   )  
    {
        if ( add  ) 
        {
            this.currentDoubleHit = this.currentDoubleHit + 1;
        }
        else
        {
            this.currentDoubleHit = 0;
        }
    }
    
    public virtual int  getCurrentDoubleHitInfo ()  
    {
        return this.currentDoubleHit;
    }

    /// <summary>
    /// Combo bonus: a streak of 0 to 2 gives GOOD (0), 3 gives 1, and 4 or more gives 2.
    /// BoardControl shows 0/1/2 as good/cool/perfect and adds the value to the score exponent.
    /// </summary>
    public virtual int getCurrentDoubleHitAddValue()
    {
        if (this.currentDoubleHit > 2)
        {
            if (this.currentDoubleHit > 3)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }
        else {
            return GOOD;
        }
    }

    public static JewelGame createNew ()  
    {
        JewelGame game  = new JewelGame();
        // The array must exist before fillBoard, which writes every cell and reads its neighbors
        // through getJewels.
        game.jewels  =  new int[cols*rows];
        game.fillBoard();

        game.updateNotifyPosition();
        return game;
    }    

    public virtual int[] getJewels ()  
    {
        return jewels;
    }    
    
    public virtual int getScore ()  
    {
        return score;
    }    
    
    public virtual void  setScore ( int  newScore   )  
    {
        this.score = newScore;
    }    
    
    public virtual void  fillBoard ()  
    {
        int type = 0;
        
        // x runs outer and y inner, so the two cells to the left and the two above are already set
        // in this pass when a cell's type is chosen.
        for (int x =  0; x < cols; x++)
        {
            for (int y =  0; y < rows; y++)
            {
                type = randomJewel();
                // Rerolls while the type would complete three in a line with the two cells to the
                // left or the two above; off-board neighbors read as -1 and never match a type.
                while ( type == getJewelByPoint(x - 1, y) && type == getJewelByPoint(x - 2, y)
                || type == getJewelByPoint(x, y - 1) && type == getJewelByPoint(x, y - 2)
                )
                {
                    type = randomJewel();
                }

                getJewels()[y * cols + x] = type;
            }
        }

        // A board with no valid swap is discarded and refilled from scratch, recursing until a
        // filled board has a move.
        if (!hasMoves())
            fillBoard();
    }

    public virtual int randomJewel()
    {

        // Unity's integer Range excludes the maximum, so types are 0 to 5.
        return Random.Range(0, numJewelTypes);
    }

    public virtual bool hasMoves()
    {

        for (int x = 0; x < cols; x++)
        {
            for (int y = 0; y < rows; y++)
            {
                // Stops at the first position that has any swap producing a chain.
                if (canJewelMove(x * cols + y))
                {
                    return true;
                }
            }
        }

        return false;
    }

    public virtual void updateNotifyPosition()
    {

        // Tests odd positions 1, 3, ..., 47 in order and stops at the first one with a
        // chain-making swap; if none has one, the previous hint pair is kept.
        for (int position = 1; position < cols * rows; position += 2)
        {
            if (canJewelNotify(position))
            {
                return;
            }
        }
    }

    public virtual int getNotifyPosition1()
    {

        return notifyPosition1;
    }

    public virtual int getNotifyPosition2()
    {

        return notifyPosition2;
    }

    public virtual bool canJewelNotify(int position)
    {

        int col = getCol(position);
        int row = getRow(position);
        // Tries left, right, up, then down, and stores the pair with the smaller index first; e.g.
        // position 10 swapping left gives 9 and 10.
        if (col > 0 && canSwapByXY(col, row, col - 1, row))
        {

            notifyPosition1 = position - 1;
            notifyPosition2 = position;
            return true;
        }
        else if (col < rows - 1 && canSwapByXY(col, row, col + 1, row))
        {
            notifyPosition1 = position;
            notifyPosition2 = position + 1;
            return true;
        }
        else if (row > 0 && canSwapByXY(col, row, col, row - 1))
        {
            notifyPosition1 = position - cols;
            notifyPosition2 = position;
            return true;
        }
        else if (row < cols - 1 && canSwapByXY(col, row, col, row + 1))
        {
            notifyPosition1 = position;
            notifyPosition2 = position + cols;
            return true;
        }
        return false;
    }

    public virtual bool canJewelMove(int position)
    {

        int col = getCol(position);
        int row = getRow(position);
        // Makes the same four neighbor checks as canJewelNotify but only answers yes or no and
        // leaves the hint pair alone; each bound test stops an edge cell from checking an
        // off-board neighbor.
        bool result = col > 0;
        if (col > 0)
        {

            result = canSwapByXY(col, row, col - 1, row);
        }
        if (!result)
        {

            result = col < rows - 1;
            if (col < rows - 1)
            {

                result = canSwapByXY(col, row, col + 1, row);
            }
        }
        if (!result)
        {

            result = row > 0;
            if (row > 0)
            {

                result = canSwapByXY(col, row, col, row - 1);
            }
        }
        if (!result)
        {

            result = row < cols - 1;
            if (row < cols - 1)
            {

                result = canSwapByXY(col, row, col, row + 1);
            }
        }
        return result;
    }

    public virtual bool canSwapByXY(int x1, int y1, int x2, int y2)
    {

        int p1 = getPosition(x1, y1);
        int p2 = getPosition(x2, y2);
        return canSwap(p1, p2);
    }

    public virtual bool canSwap(int position1, int position2)
    {

        // Non-neighbors fail before anything is written to the array.
        if (!isAdjacent(position1, position2))
            return false;
        int jewel1 = getJewel(position1);
        int jewel2 = getJewel(position2);
        bool result = false;
        // The swap goes into the live array so checkChain sees the new layout, and the two lines
        // after the test restore it. Example: a row A A B A; swapping B with the last A gives A A
        // A B, a chain of 3, so the result is true.
        getJewels()[position1] = jewel2;
        getJewels()[position2] = jewel1;
        result = checkChain(position1) > 2 || checkChain(position2) > 2;
        getJewels()[position1] = jewel1;
        getJewels()[position2] = jewel2;
        return result;
    }

    public virtual int getCol(int position)
    {

        // Position 17 is column 3, row 2.
        return position % cols;
    }

    public virtual int getRow(int position)
    {

        return position / cols;
    }

    public virtual int getJewel(int position)
    {

        // 48 is the last index of the 7×7 array; anything outside reads as -1, which matches no
        // jewel type.
        return (position < 0 || position > 48) ? -1 : getJewels()[position];
    }
    public virtual int getJewelByPoint(int nowcol, int nowrow)
    {

        // Coordinates outside 0 to 6 return -1, which lets the chain scans in checkChain stop at
        // the edge.
        return (nowcol < 0 || nowcol > 6 || nowrow < 0 || nowrow > 6) ? -1 : getJewels()[nowrow * cols + nowcol];
    }

    public virtual int getPosition(int nowcols, int nowrows)
    {

        // Has no bounds check; the callers in this class test coordinates against the board edges
        // first.
        return nowrows * cols + nowcols;
    }

    /// <summary>
    /// The same-row test rejects wrap-around pairs such as 6 and 7, which differ by 1 but are the
    /// end of row 0 and the start of row 1.
    /// </summary>
    public virtual bool isAdjacent(int position1, int position2)
    {

        // The differences are ±1 within one row, or ±cols.
        return ((position1 - position2 == 1 || position1 - position2 == -1) && getRow(position1) == getRow(position2))
        || position1 - position2 == cols || position1 - position2 == -cols;
    }

    /// <summary>
    /// 获取整个表存在的所有的连线：数字代表连线连子节奏
    /// </summary>
    public virtual int[] getChains()
    {

        int[] chains = new int[cols * rows];
        for (int x = 0; x < cols; x++)
        {
            for (int y = 0; y < rows; y++)
            {

                // Each entry is the chain length through that cell, at least 1; a value above 2
                // means the cell is in a match, the same threshold canSwap uses.
                chains[y * cols + x] = checkChain(y * cols + x);
            }
        }
        return chains;
    }

    /// <summary>
    /// 检测当前点是否有连线，并返回大小
    /// </summary>
	public virtual int checkChain(int position)
	{

		int centralx = this.getCol(position);
		int centraly = this.getRow(position);
		int type = this.getJewel(position);

		int left = 0;
		int right = 0;
		int up = 0;
		int down = 0;
		
		// Each loop counts same-type neighbors outward until a different type or the edge value -1
		// stops it.
		for (; type == this.getJewelByPoint(centralx + right + 1, centraly); right++) { }
		for (; type == this.getJewelByPoint(centralx - left - 1, centraly); left++) { }
		for (; type == this.getJewelByPoint(centralx, centraly + down + 1); down++) { }
		for (; type == this.getJewelByPoint(centralx, centraly - up - 1); up++) { }

		// Returns the longer of the horizontal and vertical runs, each counting the cell itself;
		// e.g. 2 left, 1 right and 1 above gives 4 against 2, so 4.
		return (left+1+right < down+1+up ? down+1+up : left+1+right);
	}

    /// <summary>
    /// return chain information for jewel-firing from specific position
    /// </summary>
    /// <param name="horizontal">true if the fire is horizontal, false if it's vertical</param>
    /// <param name="lineNumber">the line number that will be fired, is y if the fire is horizontal or x if not horizontal</param>
    /// <returns>chains scores Array, see getChains</returns>
    public virtual int[] getLineBombChains(bool horizontal, int lineNumber) {
        int[] chains = new int[cols * rows];
        for (int x = 0; x < cols; x++)
        {
            for (int y = 0; y < rows; y++)
            {
                if (horizontal ? (y == lineNumber) : (x == lineNumber)) {
                    // 6 marks a cell as part of the blast in the same per-cell format as
                    // getChains; all other cells get 0.
                    chains[y * cols + x] = 6;
                }
                else
                {
                    chains[y * cols + x] = 0;
                }
            }
        }

        return chains;
    }

    public virtual int[] getCrossLineBombChains() {
        // Marks all of row 3 and column 3, a cross of 13 cells.
        int midLineNumber = 3; // rows / 2;

        int[] chains = new int[cols * rows];
        for (int x = 0; x < cols; x++)
        {
            for (int y = 0; y < rows; y++)
            {
                if (x == midLineNumber || y == midLineNumber)
                {
                    chains[x * cols + y] = 6;
                }
                else
                {
                    chains[x * cols + y] = 0;
                }
            }
        }

        return chains;
    }

    public virtual int[] getThreeLineBombChains() {
        int midLineNumber = 3; // rows / 2;
        int lineBegin = midLineNumber;
        // Covers rows 3, 4 and 5 across every column, 21 cells.
        int lineEnd = midLineNumber + 2;

        int[] chains = new int[cols * rows];
        for (int x = 0; x < cols; x++)
        {
            for (int y = 0; y < rows; y++)
            {
                if (y >= lineBegin && y <= lineEnd)
                {
                    chains[y * cols + x] = 6;
                }
                else
                {
                    chains[y * cols + x] = 0;
                }
            }
        }

        return chains;
    }

    public virtual int[] getAllLineBombChains()
    {
        int[] chains = new int[cols * rows];
        for (int x = 0; x < cols; x++)
        {
            for (int y = 0; y < rows; y++)
            {
                // Every one of the 49 cells is marked.
                chains[y * cols + x] = 6;
            }
        }

        return chains;
    }

    public virtual int[] getChainsBySkillId(int skillId)
    {
        int[] chains;

        /// 暂时返回3x3内有连线
        chains = getNinePointBombChains();

        return chains;
    }

    public virtual int[] getNinePointBombChains()
    {
        int midLineNumber = 3; // rows / 2;
        // Columns and rows 2 to 4 form a 3×3 block of 9 cells at the board center.
        int lineBegin = midLineNumber - 1;
        int lineEnd = midLineNumber + 1;

        int[] chains = new int[cols * rows];
        for (int x = 0; x < cols; x++)
        {
            for (int y = 0; y < rows; y++)
            {
                ///那个区域内有炸弹
                if (x >= lineBegin && x <= lineEnd && y >= lineBegin && y <= lineEnd)
                {
                    chains[y * cols + x] = 6;
                }
                else
                {
                    chains[y * cols + x] = 0;
                }
            }
        }

        return chains;
    }
    public virtual int[] getFuckBombChains(int enemyNumber)
    {
        int[] chains = new int[cols * rows];
        for (int i = 0; i < cols * rows; i++)
        {
            // Cells holding jewel type enemyNumber get 3, the smallest value above the match
            // threshold used in canSwap; a type not on the board gives all zeros.
            if (getJewel(i) == enemyNumber)
            {
                chains[i] = 3;
            }
            else
            {
                chains[i] = 0;
            }
        }

        return chains;
    }
}
