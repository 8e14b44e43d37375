/*
 * Runs the board rules of a match-three game on a grid whose cells are addressed as row * 7 + col,
 * with many steps assuming a 7 by 7 board. createNew fills the board from the level map and
 * rerolls pieces so no run of three exists at the start and at least one swap is possible.
 * canSwap, hasMoves and updateNotifyPosition test swaps by briefly exchanging piece types and
 * counting runs with checkChain. After a swap, getChains builds a chain value per cell, spreads
 * power-up blasts and stores the fired effects in bufferBombEffect. check then consumes that map:
 * it clears, drops and spawns pieces and returns the lists the caller animates, so getChains must
 * run before check for its bombEffect to match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;
using Object = System.Object;
using Array = UnityScript.Lang.Array;

[System.Serializable]
public class JewelGameLogic
{
	private JewelGameBoard jewelGameBoard;

	/// <summary>
	/// One Monster per cell, row-major. Slots stay null only until the first fillBoard; later code
	/// reads getType on every slot without null checks.
	/// </summary>
	private Monster[] jewels = null;

	private ScoreManager scoreManager = null;

	/// <summary>
	/// Pool of piece types. randomJewel returns an index into this array, not a type.
	/// </summary>
	private int[] monsterList;

	/// <summary>
	/// A value of 2 turns on special items, both at board creation and when check spawns new
	/// pieces.
	/// </summary>
	private int gameModel = 0;

	/// <summary>
	/// Only stored and handed back through getDeleteMonstersResult in this class.
	/// </summary>
	private DeleteMonsterInfo[] deleteMonstersResult = null;

	/// <summary>
	/// Entries read for id, level and positionY; only used when gameModel is 2.
	/// </summary>
	private SpacialMonsterInfo[] spacialMonstersResult = null;

	/// <summary>
	/// With notifyPosition2, the hint pair last found by canJewelNotify, lower position first.
	/// </summary>
	private int notifyPosition1 = 0;

	private int notifyPosition2 = 0;

	/// <summary>
	/// Selects the layout that Map.getLevelMap returns for fillBoard.
	/// </summary>
	private int level;

	/// <summary>
	/// Set by getChains (null when nothing chains or no power-up fires) and copied into the result
	/// of the next check call.
	/// </summary>
	private BombEffect[] bufferBombEffect = null;

	public JewelGameLogic()
	{
	}

	/// <summary>
	/// Order matters: the board and the jewels array must exist, and the model and special list
	/// must be set, before fillBoard reads them. The hint is found only once the board is full. The
	/// score manager is made last, since filling never scores.
	/// </summary>
	public static JewelGameLogic createNew(int[] newMonsterList, int newModel, DeleteMonsterInfo[] newDeleteMonstersResult
		, SpacialMonsterInfo[] newSpacialMonstersResult, int newLevel)
	{
		var gameLogic = new JewelGameLogic();
		gameLogic.level = newLevel;
		gameLogic.jewelGameBoard = JewelGameBoard.createNew(newMonsterList.Length);
		gameLogic.monsterList = newMonsterList;
		gameLogic.setGameModel(newModel);
		gameLogic.jewels = new Monster[gameLogic.getJewelGameBoard().getCols() * gameLogic.getJewelGameBoard().getRows()];
		gameLogic.deleteMonstersResult = newDeleteMonstersResult;
		gameLogic.spacialMonstersResult = newSpacialMonstersResult;
		gameLogic.fillBoard(false);
		gameLogic.updateNotifyPosition();
		gameLogic.scoreManager = new ScoreManager();
		return gameLogic;
	}

	public virtual DeleteMonsterInfo[] getDeleteMonstersResult()
	{
		return deleteMonstersResult;
	}

	public virtual SpacialMonsterInfo[] getSpacialMonstersResult()
	{
		return spacialMonstersResult;
	}

	public virtual void setGameModel(int newModel)
	{
		gameModel = newModel;
	}

	public virtual ScoreManager getScoreManager()
	{
		return scoreManager;
	}

	public virtual Monster[] getJewels()
	{
		return jewels;
	}

	public virtual void setJewels(Monster[] monsters)
	{
		jewels = monsters;
		updateNotifyPosition();
	}

	public virtual void setJewelGameBoard(JewelGameBoard jewelGameBoardInfo)
	{
		jewelGameBoard = jewelGameBoardInfo;
	}

	public virtual JewelGameBoard getJewelGameBoard()
	{
		return jewelGameBoard;
	}

	/// <summary>
	/// Counts cells whose protection level is above 0, treating null slots as unprotected. Returns
	/// 0 when the board array has not been made yet.
	/// </summary>
	public virtual int getProtectedNum()
	{
		int count = 0;
		int result;
		if (getJewels() == null)
		{
			result = count;
		}
		else
		{
			for (int i = 0; i < jewelGameBoard.getItemNumbers(); i++)
			{
				if (getJewels()[i] != null && getJewels()[i].getProtectedLevel() > 0)
				{
					count++;
				}
			}
			result = count;
		}
		return result;
	}

	/// <summary>
	/// Same scan as getProtectedNum, but counts cells of TYPE_ICE.
	/// </summary>
	public virtual int getIceItemNum()
	{
		int count = 0;
		int result;
		if (getJewels() == null)
		{
			result = count;
		}
		else
		{
			for (int i = 0; i < jewelGameBoard.getItemNumbers(); i++)
			{
				if (getJewels()[i] != null && getJewels()[i].getType() == Monster.TYPE_ICE)
				{
					count++;
				}
			}
			result = count;
		}
		return result;
	}

	/// <summary>
	/// With update false this is the first fill: empty slots get random types and the level map
	/// adds holes, ice and protection. With update true, only cells that are not items (type above
	/// 100), protected, ice or power-ups are redrawn, and the level map is read again only for
	/// holes.
	/// </summary>
	public virtual void fillBoard(bool update)
	{
		for (int i = 0; i < getJewelGameBoard().getCols(); i++)
		{
			for (int j = 0; j < getJewelGameBoard().getRows(); j++)
			{
				bool canFill = true;
				// A cell is kept when it holds an item, has protection, is ice or carries a super
				// type; every other cell, null included, is redrawn.
				if (getJewels()[j * getJewelGameBoard().getRows() + i] != null)
				{
					if (getJewels()[j * getJewelGameBoard().getRows() + i].getType() > 100)
					{
						canFill = false;
					}
					else if (getJewels()[j * getJewelGameBoard().getRows() + i].getProtectedLevel() > 0)
					{
						canFill = false;
					}
					else if (getJewels()[j * getJewelGameBoard().getRows() + i].getType() == Monster.TYPE_ICE)
					{
						canFill = false;
					}
					else if (getJewels()[j * getJewelGameBoard().getRows() + i].getSuperType() != 0)
					{
						canFill = false;
					}
				}
				if (canFill)
				{
					int type = monsterList[randomJewel()];
					// The scan goes column by column, top to bottom, so on the first fill only the
					// cells to the left and above are already set. The draw is repeated while it
					// would complete three in a row with them.
					if (!update)
					{
						while ((type == getJewelTypeByPoint(i - 1, j) 
						&& type == getJewelTypeByPoint(i - 2, j)) 
						|| (type == getJewelTypeByPoint(i, j - 1) 
						&& type == getJewelTypeByPoint(i, j - 2)))
						{
							type = monsterList[randomJewel()];
						}
					}
					else
					{
						// On a refill every neighbour already holds a piece, so runs toward the
						// right and down are also avoided.
						while ((type == getJewelTypeByPoint(i - 1, j) 
						&& type == getJewelTypeByPoint(i - 2, j)) 
						|| (type == getJewelTypeByPoint(i, j - 1) 
						&& type == getJewelTypeByPoint(i, j - 2)) 
						|| (type == getJewelTypeByPoint(i + 1, j) 
						&& type == getJewelTypeByPoint(i + 2, j)) 
						|| (type == getJewelTypeByPoint(i, j + 1) 
						&& type == getJewelTypeByPoint(i, j + 2)))
						{
							type = monsterList[randomJewel()];
						}
					}
					// Map code 0 always makes a hole; code 3 makes ice only on the first fill.
					if (Map.getLevelMap(level)[j * 7 + i] == 0)
					{
						type = Monster.TYPE_NONE;
					}
					else if (!update && Map.getLevelMap(level)[j * 7 + i] == 3)
					{
						type = Monster.TYPE_ICE;
					}
					
					int protectedLevel = 0;

					// Code 2 in the level map gives protection level 1, but only on the first
					// fill; refills never add protection.
					if (!update)
					{
						protectedLevel = (Map.getLevelMap(level)[j * 7 + i] != 2) ? 0 : 1;
					}
					
					getJewels()[j * getJewelGameBoard().getRows() + i] = new Monster(type, protectedLevel, 0, true);
				}
			}
		}
		// Special items are placed once, at creation. positionY is used as a cell index, and the
		// search moves one row down (+7) while the cell holds an item or a hole, then overwrites
		// that piece's type with the special id.
		if (!update && gameModel == 2)
		{
			if (getSpacialMonstersResult()[0].level > 0)
			{
				int position = getSpacialMonstersResult()[0].positionY;
				while (getJewels()[position].getType() > 100 || getJewels()[position].getType() == Monster.TYPE_NONE)
				{
					position += 7;
				}
				getJewels()[position].setType(getSpacialMonstersResult()[0].id);
				position++;
			}
			if (getSpacialMonstersResult().Length > 1 && getSpacialMonstersResult()[1].level > 0)
			{
				int position = getSpacialMonstersResult()[1].positionY;
				while (getJewels()[position].getType() > 100 || getJewels()[position].getType() == Monster.TYPE_NONE)
				{
					position += 7;
				}
				getJewels()[position].setType(getSpacialMonstersResult()[1].id);
			}
		}
		// If no swap can make a chain, all free cells are redrawn. The refill calls itself again
		// until hasMoves is true.
		if (!hasMoves())
		{
			fillBoard(true);
		}
	}

	/// <summary>
	/// For levels 1 to 3 it writes fixed entries of monsterList into fixed cells. Only the type
	/// changes, so protection and super type stay as they were.
	/// </summary>
	private void initTipLevelMonster(int level)
	{
		if (level == 1)
		{
			getJewels()[9].setType(monsterList[2]);
			getJewels()[10].setType(monsterList[1]);
			getJewels()[11].setType(monsterList[0]);
			getJewels()[15].setType(monsterList[2]);
			getJewels()[16].setType(monsterList[1]);
			getJewels()[17].setType(monsterList[3]);
			getJewels()[18].setType(monsterList[1]);
			getJewels()[19].setType(monsterList[2]);
		}
		else if (level == 2)
		{
			getJewels()[1].setType(monsterList[0]);
			getJewels()[8].setType(monsterList[2]);
			getJewels()[9].setType(monsterList[0]);
			getJewels()[15].setType(monsterList[0]);
			getJewels()[22].setType(monsterList[0]);
			getJewels()[29].setType(monsterList[3]);
			getJewels()[36].setType(monsterList[0]);
			getJewels()[43].setType(monsterList[0]);
		}
		else if (level == 3)
		{
			getJewels()[17].setType(monsterList[0]);
			getJewels()[24].setType(monsterList[0]);
			getJewels()[30].setType(monsterList[0]);
			getJewels()[31].setType(monsterList[2]);
			getJewels()[32].setType(monsterList[0]);
			getJewels()[33].setType(monsterList[0]);
			getJewels()[23].setType(monsterList[1]);
			getJewels()[25].setType(monsterList[3]);
			getJewels()[38].setType(monsterList[4]);
		}
	}

	/// <summary>
	/// UnityEngine.Random.Range with ints excludes the upper bound, so the result is 0 to
	/// getNumJewelTypes() - 1.
	/// </summary>
	public virtual int randomJewel()
	{
		return UnityEngine.Random.Range(0, getJewelGameBoard().getNumJewelTypes());
	}

	/// <summary>
	/// Off-board cells give -10000 instead of reading outside the array, so fillBoard can compare
	/// neighbours near edges without its own bounds checks.
	/// </summary>
	public virtual int getJewelTypeByPoint(int nowcol, int nowrow)
	{
		return (nowcol >= 0 && nowcol <= getJewelGameBoard().getCols() - 1 && nowrow >= 0 && nowrow <= getJewelGameBoard().getRows() - 1) ? getJewels()[nowrow * getJewelGameBoard().getCols() + nowcol].getType() : (-10000);
	}

	/// <summary>
	/// Stops at the first cell that has any valid swap.
	/// </summary>
	public virtual bool hasMoves()
	{
		for (int i = 0; i < getJewelGameBoard().getCols(); i++)
		{
			for (int j = 0; j < getJewelGameBoard().getRows(); j++)
			{
				if (canJewelMove(j * getJewelGameBoard().getRows() + i))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Tries left, right, up, then down. Each is tried only when that neighbour is on the board,
	/// and the method stops at the first swap canSwap accepts.
	/// </summary>
	public virtual bool canJewelMove(int position)
	{
		int col = getCol(position);
		int row = getRow(position);
		bool canMove = col > 0;
		if (col > 0)
		{
			canMove = canSwapByXY(col, row, col - 1, row);
		}
		if (!canMove)
		{
			canMove = (col < getJewelGameBoard().getCols() - 1);
			if (canMove)
			{
				canMove = canSwapByXY(col, row, col + 1, row);
			}
		}
		if (!canMove)
		{
			canMove = (row > 0);
			if (row > 0)
			{
				canMove = canSwapByXY(col, row, col, row - 1);
			}
		}
		if (!canMove)
		{
			canMove = (row < getJewelGameBoard().getRows() - 1);
			if (canMove)
			{
				canMove = canSwapByXY(col, row, col, row + 1);
			}
		}
		return canMove;
	}

	public virtual bool canSwapByXY(int x1, int y1, int x2, int y2)
	{
		int position = getPosition(x1, y1);
		int position2 = getPosition(x2, y2);
		return canSwap(position, position2);
	}

	public virtual int getPosition(int nowcols, int nowrows)
	{
		return nowrows * getJewelGameBoard().getCols() + nowcols;
	}

	/// <summary>
	/// Rejects non-adjacent pairs, holes (type at or below TYPE_NONE) and protected pieces. Two
	/// power-ups may always swap, matching getChains, which forces both to clear.
	/// </summary>
	public virtual bool canSwap(int position1, int position2)
	{
		bool result;
		if (!isAdjacent(position1, position2))
		{
			result = false;
		}
		else if (getJewels()[position1].getType() <= Monster.TYPE_NONE || getJewels()[position2].getType() <= Monster.TYPE_NONE)
		{
			result = false;
		}
		else if (getJewels()[position1].getProtectedLevel() > 0 || getJewels()[position2].getProtectedLevel() > 0)
		{
			result = false;
		}
		else if (getJewels()[position1].getSuperType() > 0 && getJewels()[position2].getSuperType() > 0)
		{
			result = true;
		}
		else
		{
			// A trial swap exchanges only the types, so super type and protection stay with their
			// cells. Both types are put back before returning, and the board is left unchanged.
			int type = getJewels()[position1].getType();
			int type2 = getJewels()[position2].getType();
			getJewels()[position1].setType(type2);
			getJewels()[position2].setType(type);
			bool chained = checkChain(position1, -1) > 2;
			if (!chained)
			{
				chained = (checkChain(position2, -1) > 2);
			}
			getJewels()[position1].setType(type);
			getJewels()[position2].setType(type2);
			result = chained;
		}
		return result;
	}

	/// <summary>
	/// Returns 0 for holes and items, a run length, ChainType.LorT, or a skill value of 3. Any
	/// value above 2 means the cell clears.
	/// </summary>
	public virtual int checkChain(int position, int skillId)
	{
		int result;
		if (getJewels()[position].getType() == Monster.TYPE_NONE || getJewels()[position].getType() > 100)
		{
			result = 0;
		}
		else
		{
			int col = getCol(position);
			int row = getRow(position);
			// Ice never forms runs. It counts as 1 unless the skill area covers it.
			if (getJewels()[position].getType() == Monster.TYPE_ICE)
			{
				result = ((checkSkillChain(col, row, skillId) <= 2) ? 1 : checkSkillChain(col, row, skillId));
			}
			else
			{
				int type = getJewels()[position].getType();
				int left = 0;
				int right = 0;
				int up = 0;
				int down = 0;
				// Counts matching pieces in each direction, stopping at the edge or at the first
				// different type.
				while (col + right + 1 < getJewelGameBoard().getCols() && type == getJewels()[getPosition(col + right + 1, row)].getType())
				{
					right++;
				}
				while (col - left - 1 >= 0 && type == getJewels()[getPosition(col - left - 1, row)].getType())
				{
					left++;
				}
				while (row + down + 1 < getJewelGameBoard().getRows() && type == getJewels()[getPosition(col, row + down + 1)].getType())
				{
					down++;
				}
				while (row - up - 1 >= 0 && type == getJewels()[getPosition(col, row - up - 1)].getType())
				{
					up++;
				}
				// Runs of exactly 3 in both directions give LorT; otherwise the longer line wins,
				// and horizontal wins a tie. Example: left 1, right 2, up 2 gives 4 against 3, so
				// 4. A run of 2 or less gives way to a skill value above 2.
				result = ((left + 1 + right == 3 && down + 1 + up == 3) ? ChainType.LorT : ((left + 1 + right >= down + 1 + up) ? ((checkSkillChain(col, row, skillId) > 2 && left + 1 + right <= 2) ? checkSkillChain(col, row, skillId) : (left + 1 + right)) : ((checkSkillChain(col, row, skillId) > 2 && down + 1 + up <= 2) ? checkSkillChain(col, row, skillId) : (down + 1 + up))));
			}
		}
		return result;
	}

	/// <summary>
	/// Skill 1 covers column 3 and row 3, skill 3 covers rows 3 to 5, skill 4 covers row 6, and
	/// skill 8 covers every cell. Each returns 3 there. Any other id, such as the -1 that canSwap
	/// passes, gives 0.
	/// </summary>
	public virtual int checkSkillChain(int x, int y, int skillId)
	{
		int result;
		if (skillId == 1)
		{
			result = ((x == 3 || y == 3) ? 3 : 0);
		}
		else if (skillId == 3)
		{
			result = ((y == 3 || y == 4 || y == 5) ? 3 : 0);
		}
		else
		{
			result = ((skillId == 4) ? ((y == 6) ? 3 : 0) : ((skillId == 8) ? 3 : 0));
		}
		return result;
	}

	/// <summary>
	/// Only odd positions (1, 3, 5, ...) are tried as the hint's starting cell. The first success
	/// leaves its pair in notifyPosition1 and notifyPosition2, and false means the stored pair was
	/// not updated.
	/// </summary>
	public virtual bool updateNotifyPosition()
	{
		for (int i = 1; i < getJewelGameBoard().getItemNumbers(); i += 2)
		{
			if (canJewelNotify(i))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Protected cells, holes and ice are never hint starts. Directions are tried left, right, up,
	/// then down.
	/// </summary>
	public virtual bool canJewelNotify(int position)
	{
		int col = getCol(position);
		int row = getRow(position);
		if (getJewels()[position].getProtectedLevel() > 0)
		{
			return false;
		}
		if (getJewels()[position].getType() == Monster.TYPE_NONE || getJewels()[position].getType() == Monster.TYPE_ICE)
		{
			return false;
		}
		// Each pair is stored lower position first; a horizontal partner differs by 1 and a
		// vertical one by 7.
		if (col > 0 && canSwapByXY(col, row, col - 1, row))
		{
			notifyPosition1 = position - 1;
			notifyPosition2 = position;
			if (getJewels()[position - 1].getProtectedLevel() == 0)
			{
				return true;
			}
		}
		if (col < getJewelGameBoard().getCols() - 1 && canSwapByXY(col, row, col + 1, row))
		{
			notifyPosition1 = position;
			notifyPosition2 = position + 1;
			if (getJewels()[position + 1].getProtectedLevel() == 0)
			{
				return true;
			}
		}
		if (row > 0 && canSwapByXY(col, row, col, row - 1))
		{
			notifyPosition1 = position - 7;
			notifyPosition2 = position;
			if (getJewels()[position - 7].getProtectedLevel() == 0)
			{
				return true;
			}
		}
		if (row < getJewelGameBoard().getRows() - 1 && canSwapByXY(col, row, col, row + 1))
		{
			notifyPosition1 = position;
			notifyPosition2 = position + 7;
			if (getJewels()[position + 7].getProtectedLevel() == 0)
			{
				return true;
			}
		}
		return false;
	}

	public virtual int getNotifyPosition1()
	{
		return notifyPosition1;
	}

	public virtual int getNotifyPosition2()
	{
		return notifyPosition2;
	}

	/// <summary>
	/// Swaps the two Monster references, so super type and protection move with them. Only bounds
	/// are checked, not adjacency or whether the swap makes a chain.
	/// </summary>
	public virtual bool changeMonster(int positionA, int positionB)
	{
		bool result;
		if (positionA >= 0 && positionA < getJewelGameBoard().getItemNumbers() && positionB >= 0 && positionB < getJewelGameBoard().getItemNumbers())
		{
			Monster monster = getJewels()[positionA];
			getJewels()[positionA] = getJewels()[positionB];
			getJewels()[positionB] = monster;
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Returns the index into spacialMonstersResult, not the id, of the first active entry (level
	/// above 0) whose id is not on the board. Returns -1 outside model 2 or when none is missing.
	/// </summary>
	public virtual int getSpecialItemId()
	{
		if (gameModel == 2)
		{
			for (int i = 0; i < spacialMonstersResult.Length; i++)
			{
				if (spacialMonstersResult[i].level > 0 && !haveSpecialItem(spacialMonstersResult[i].id))
				{
					return i;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Scans every cell for a piece whose type equals the given id.
	/// </summary>
	public virtual bool haveSpecialItem(int specialId)
	{
		for (int i = 0; i < getJewelGameBoard().getItemNumbers(); i++)
		{
			if (getJewels()[i].getType() == specialId)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Resolves one cascade, column by column from bottom to top. removedCount counts cells cleared
	/// so far in the column, and emptyCount counts holes seen above a clear. A piece moves down by
	/// removedCount, plus any holes it crosses. After that, new pieces fill from the top with a
	/// waitStep for staggered falling.
	/// </summary>
	public virtual AllCheckResultInfo check(int[] chains)
	{
		AllCheckResultInfo allCheckResultInfo = new AllCheckResultInfo();
		allCheckResultInfo.removeArray = new Array();
		allCheckResultInfo.moveAndNewArray = new Array();
		// This is the effect list left by the last getChains call.
		allCheckResultInfo.bombEffect = bufferBombEffect;
		bool haveChains = false;
		// At most one missing special item is spawned per call, shared across all columns.
		int specialItemId = getSpecialItemId();
		bool specialItemPlaced = false;
		if (specialItemId == -1)
		{
			specialItemPlaced = true;
		}
		for (int i = 0; i < getJewelGameBoard().getCols(); i++)
		{
			int removedCount = 0;
			int emptyCount = 0;
			for (int j = getJewelGameBoard().getRows() - 1; j >= 0; j--)
			{
				// Example: removedCount 2 with a hole right below grows the offset to 3, so the
				// piece lands three rows down.
				int moveOffset = removedCount;
				// The offset grows each time a hole is found within its reach, so a piece that
				// falls or stays skips over holes and never lands in one.
				for (int l = 1; l <= moveOffset; l++)
				{
					if (getJewels()[getPosition(i, j + l)].getType() == Monster.TYPE_NONE)
					{
						moveOffset++;
					}
				}
				if (chains[j * getJewelGameBoard().getRows() + i] > 2)
				{
					haveChains = true;
					// A value above 7 keeps the piece: it falls by moveOffset and takes that value
					// as its super type. Its start cell becomes firePosition, toward which the
					// removed pieces are later aimed.
					if (chains[j * getJewelGameBoard().getRows() + i] > 7)
					{
						UnityEngine.Debug.Log("position chains>5 : " + (j * getJewelGameBoard().getRows() + i) + ";chains=" + chains[j * getJewelGameBoard().getRows() + i]);
						getJewels()[getPosition(i, j + moveOffset)] = getJewels()[getPosition(i, j)];
						CheckResultInfo info = new CheckResultInfo();
						info.position = getPosition(i, j);
						info.monster = getJewels()[getPosition(i, j + moveOffset)];
						info.monster.setSuperType(chains[j * getJewelGameBoard().getRows() + i]);
						info.result = CheckResultState.Move;
						info.toPosition = getPosition(i, j + moveOffset);
						allCheckResultInfo.moveAndNewArray.push(info);
						// When several cells exceed 7, the last one scanned (rightmost column,
						// then topmost row) is kept.
						allCheckResultInfo.firePosition = info.position;
					}
					else
					{
						// A protected piece in a chain loses one protection level instead of
						// clearing, and it does not open a gap above it.
						int protectedLevel = getJewels()[getPosition(i, j)].getProtectedLevel();
						if (protectedLevel > 0)
						{
							getJewels()[getPosition(i, j + moveOffset)] = getJewels()[getPosition(i, j)];
							CheckResultInfo info = new CheckResultInfo();
							info.position = getPosition(i, j);
							info.monster = getJewels()[getPosition(i, j + moveOffset)];
							info.monster.setProtectedLevel(protectedLevel - 1);
							info.result = CheckResultState.Move;
							info.toPosition = getPosition(i, j + moveOffset);
							allCheckResultInfo.moveAndNewArray.push(info);
						}
						else
						{
							// Each cleared piece opens one gap that the pieces above fall into,
							// and adds one score.
							removedCount++;
							CheckResultInfo info = new CheckResultInfo();
							info.position = getPosition(i, j);
							info.toPosition = info.position;
							info.monster = getJewels()[info.position];
							info.result = CheckResultState.Remove;
							allCheckResultInfo.removeArray.push(info);
							getScoreManager().addScores();
						}
					}
				}
				else if (getJewels()[getPosition(i, j)].getType() > 100)
				{
					// Items (type above 100) fall like pieces but also skip holes. When
					// removedCount is 0, k starts at 0, which tests the item's own cell and so
					// adds nothing.
					int moveDropOffset = removedCount;
					for (int k = ((removedCount > 0) ? 1 : 0); k <= moveDropOffset; k++)
					{
						if (j + k < 7 && getJewels()[getPosition(i, j + k)].getType() == Monster.TYPE_NONE)
						{
							moveDropOffset++;
						}
					}
					// An item leaves the board when it would land on row 6. Example: at row 3 with
					// offset 1 it lands on row 4; if rows 5 and 6 are holes the loop passes row 6,
					// so it is dropped and moveDropOffset becomes 3.
					bool drop = true;
					if (j + moveDropOffset != 6)
					{
						drop = false;
						int offset = moveDropOffset + 1;
						bool onlyEmptyBelow = true;
						while (onlyEmptyBelow && j + offset <= 6)
						{
							if (getJewels()[getPosition(i, j + offset)].getType() == Monster.TYPE_NONE)
							{
								offset++;
							}
							else
							{
								onlyEmptyBelow = false;
							}
						}
						if (onlyEmptyBelow && j + offset >= 6)
						{
							drop = true;
							moveDropOffset = 6 - j;
						}
					}
					UnityEngine.Debug.Log("x=" + i + ";y=" + j + ";moveDropOffset=" + moveDropOffset + ";drop=" + drop);
					// A dropped item stays in place in the result with isLeave set, and like a
					// cleared piece it opens a gap for the pieces above. An item already on row 6
					// is dropped even when nothing cleared.
					if (drop)
					{
						removedCount++;
						CheckResultInfo info = new CheckResultInfo();
						info.position = getPosition(i, j);
						info.toPosition = info.position;
						info.monster = getJewels()[info.position];
						info.result = CheckResultState.Move;
						info.isLeave = true;
						allCheckResultInfo.moveAndNewArray.push(info);
					}
					else
					{
						getJewels()[getPosition(i, j + moveDropOffset)] = getJewels()[getPosition(i, j)];
						CheckResultInfo info = new CheckResultInfo();
						info.position = getPosition(i, j);
						info.monster = getJewels()[getPosition(i, j + moveDropOffset)];
						info.result = CheckResultState.Move;
						info.toPosition = getPosition(i, j + moveDropOffset);
						allCheckResultInfo.moveAndNewArray.push(info);
					}
				}
				else if (removedCount > 0)
				{
					// Holes never move; they are only counted in emptyCount. When nothing below
					// has cleared, pieces keep their cells and produce no entry.
					if (getJewels()[getPosition(i, j)].getType() == Monster.TYPE_NONE)
					{
						emptyCount++;
					}
					else
					{
						// The old cell is not cleared here. It is later overwritten by a piece
						// from above or by a new piece.
						getJewels()[getPosition(i, j + moveOffset)] = getJewels()[getPosition(i, j)];
						CheckResultInfo info = new CheckResultInfo();
						info.position = getPosition(i, j);
						info.monster = getJewels()[getPosition(i, j + moveOffset)];
						info.result = CheckResultState.Move;
						info.toPosition = getPosition(i, j + moveOffset);
						allCheckResultInfo.moveAndNewArray.push(info);
					}
				}
			}
			// One new piece fills each gap, starting at the top row, with holes skipped. Example:
			// two gaps with row 0 a hole gives newIndex 1 to row 2 and newIndex 0 to row 1.
			for (int newIndex = removedCount - 1; newIndex >= 0; newIndex--)
			{
				CheckResultInfo info = new CheckResultInfo();
				int row = newIndex;
				for (int m = 0; m <= row; m++)
				{
					if (m < 7 && getJewels()[getPosition(i, m)].getType() == Monster.TYPE_NONE)
					{
						row++;
					}
				}
				info.position = getPosition(i, row);
				int newType = 0;
				// The special item, if any, replaces the first new piece in the first column that
				// spawns.
				if (gameModel == 2 && !specialItemPlaced && specialItemId >= 0)
				{
					newType = spacialMonstersResult[specialItemId].id;
					specialItemPlaced = true;
				}
				else
				{
					newType = monsterList[randomJewel()];
				}
				getJewels()[info.position] = new Monster(newType, 0, 0, true);
				info.monster = getJewels()[info.position];
				info.result = CheckResultState.New;
				info.toPosition = getPosition(i, row);
				// The deepest new piece gets waitStep 0 and the topmost gets removedCount - 1,
				// which staggers their fall.
				info.waitStep = removedCount - 1 - newIndex;
				allCheckResultInfo.moveAndNewArray.push(info);
			}
			// maxStep ends as the largest gap count of any column, which the caller can use as the
			// longest fall.
			if (allCheckResultInfo.maxStep < removedCount)
			{
				allCheckResultInfo.maxStep = removedCount;
			}
		}
		allCheckResultInfo.haveChains = haveChains;
		// When a power-up was formed, every removed piece is aimed at its cell, and each item is
		// written back with UnityRuntimeServices.Update after its toPosition changes.
		if (allCheckResultInfo.firePosition != AllCheckResultInfo.NONE_FIRE_POSTION)
		{
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(allCheckResultInfo.removeArray);
			while (enumerator.MoveNext())
			{
				CheckResultInfo item = (CheckResultInfo)enumerator.Current;
				item.toPosition = allCheckResultInfo.firePosition;
				UnityRuntimeServices.Update(enumerator, item);
			}
		}
		return allCheckResultInfo;
	}

	/// <summary>
	/// Builds the chain map for the whole board. A 5-run on a swapped cell becomes Five, and a 4-run
	/// becomes FourOnRow, or FourOnCol when the two positions are 2 or more apart. Swapping two powered-up pieces
	/// forces both to 3. Returns null when nothing chains.
	/// </summary>
	public virtual int[] getChains(int position1, int position2, int skillId)
	{
		int[] chains = new int[getJewelGameBoard().getItemNumbers()];
		bool haveChains = false;
		Array superPositions = new Array();
		for (int i = 0; i < getJewelGameBoard().getCols(); i++)
		{
			for (int j = 0; j < getJewelGameBoard().getRows(); j++)
			{
				// Every cell is measured on the board as it stands after the swap.
				int chain = checkChain(j * getJewelGameBoard().getCols() + i, skillId);
				// A run of 5 away from the two swapped cells stays a plain 5, and so does a 4.
				if (chain == 5)
				{
					if (j * getJewelGameBoard().getCols() + i == position1 || j * getJewelGameBoard().getCols() + i == position2)
					{
						chain = ChainType.Five;
					}
				}
				else if (chain == 4 && (j * getJewelGameBoard().getCols() + i == position1 || j * getJewelGameBoard().getCols() + i == position2))
				{
					// Position numbers differ by 1 for a horizontal swap and by 7 for a vertical
					// one. So FourOnRow marks a 4-run made by a horizontal swap, and FourOnCol one
					// made by a vertical swap.
					chain = ((Math.Abs(position1 - position2) >= 2) ? ChainType.FourOnCol : ChainType.FourOnRow);
				}
				chains[j * getJewelGameBoard().getCols() + i] = chain;
				if (chain > 2)
				{
					haveChains = true;
					// Power-ups caught in a chain are queued to fire. The same cell can be queued
					// twice if it is also one of the swapped pair below.
					if (getJewels()[j * getJewelGameBoard().getCols() + i].getSuperType() != 0)
					{
						superPositions.push(j * getJewelGameBoard().getCols() + i);
					}
				}
			}
		}
		// Two swapped power-ups clear each other even without a run, and both fire.
		if (position1 >= 0 && position1 < 49 && position2 >= 0 && position2 < 49 && getJewels()[position1].getSuperType() > 0 && getJewels()[position2].getSuperType() > 0)
		{
			UnityEngine.Debug.Log("SuperType Change!!");
			haveChains = true;
			chains[position1] = 3;
			chains[position2] = 3;
			superPositions.push(position1);
			superPositions.push(position2);
		}
		// Skill 10 fires only the first power-up on the board; setting k to 100 ends the scan.
		if (skillId == 10)
		{
			for (int k = 0; k < getJewelGameBoard().getItemNumbers(); k++)
			{
				if (getJewels()[k].getSuperType() > 0)
				{
					haveChains = true;
					chains[k] = 3;
					superPositions.push(k);
					k = 100;
				}
			}
		}
		// Cleared every call, so check never gets effects from an older swap.
		bufferBombEffect = null;
		if (!haveChains)
		{
			chains = null;
		}
		else
		{
			if (superPositions.length > 0)
			{
				bufferBombEffect = new BombEffect[superPositions.length];
				for (int l = 0; l < superPositions.length; l++)
				{
					// Each powered-up piece in a chain fires its effect. FourOnRow clears its row,
					// FourOnCol its column, Five every piece of its type, and LorT the 3x3 square
					// around it. bufferBombEffect records each one for check().
					if (getJewels()[(int)superPositions[l]].getSuperType() == ChainType.FourOnRow)
					{
						chains = superEffectFourOnRow(chains, getRow((int)superPositions[l]));
						bufferBombEffect[l] = new BombEffect();
						bufferBombEffect[l].type = BombEffect.TYPE_X_LINE;
						bufferBombEffect[l].position = getRow((int)superPositions[l]);
					}
					else if (getJewels()[(int)superPositions[l]].getSuperType() == ChainType.FourOnCol)
					{
						chains = superEffectFourOnCol(chains, getCol((int)superPositions[l]));
						bufferBombEffect[l] = new BombEffect();
						bufferBombEffect[l].type = BombEffect.TYPE_Y_LINE;
						bufferBombEffect[l].position = getCol((int)superPositions[l]);
					}
					else if (getJewels()[(int)superPositions[l]].getSuperType() == ChainType.Five)
					{
						chains = superEffectFive(chains, getJewels()[(int)superPositions[l]].getType());
						bufferBombEffect[l] = new BombEffect();
						bufferBombEffect[l].type = BombEffect.TYPE_FIVE;
					}
					else if (getJewels()[(int)superPositions[l]].getSuperType() == ChainType.LorT)
					{
						chains = superEffectLorT(chains, (int)superPositions[l]);
						bufferBombEffect[l] = new BombEffect();
						bufferBombEffect[l].type = BombEffect.TYPE_LORT;
					}
				}
			}
			// Runs after the blasts, so ice next to a blast clears as well.
			for (int m = 0; m < 49; m++)
			{
				if (getJewels()[m].getType() == Monster.TYPE_ICE)
				{
					chains[m] = checkIceChains(m, chains[m], chains);
				}
			}
		}
		return chains;
	}

	/// <summary>
	/// Fires the effect that matches the cell's super type; any other super type returns the chains
	/// unchanged.
	/// </summary>
	private int[] swapSuperEffect(int position, int[] chains)
	{
		return (getJewels()[position].getSuperType() == ChainType.FourOnRow) 
		? superEffectFourOnRow(chains, getRow(position)) 
		: ((getJewels()[position].getSuperType() == ChainType.FourOnCol) 
		? superEffectFourOnCol(chains, getCol(position)) 
		: ((getJewels()[position].getSuperType() == ChainType.Five) 
		? superEffectFive(chains, getJewels()[position].getType()) 
		: ((getJewels()[position].getSuperType() == ChainType.LorT) 
		? superEffectLorT(chains, position) : chains)));
	}

	/// <summary>
	/// Only cells with chain 1 or 2 are set to 3. Holes and items (0) stay, and cells already above
	/// 2 are skipped. A cell is therefore never raised twice, which ends the recursion when
	/// power-ups hit each other.
	/// </summary>
	private int[] superEffectFourOnRow(int[] chains, int row)
	{
		for (int i = 0; i < 7; i++)
		{
			if (chains[row * 7 + i] <= 2 && chains[row * 7 + i] > 0)
			{
				chains[row * 7 + i] = 3;
				if (getJewels()[row * 7 + i].getSuperType() > 0)
				{
					chains = swapSuperEffect(row * 7 + i, chains);
				}
			}
		}
		return chains;
	}

	/// <summary>
	/// Same rules as the row effect, stepping down one column by 7.
	/// </summary>
	private int[] superEffectFourOnCol(int[] chains, int col)
	{
		for (int i = 0; i < 7; i++)
		{
			if (chains[col + i * 7] <= 2 && chains[col + i * 7] > 0)
			{
				chains[col + i * 7] = 3;
				if (getJewels()[col + i * 7].getSuperType() > 0)
				{
					chains = swapSuperEffect(col + i * 7, chains);
				}
			}
		}
		return chains;
	}

	/// <summary>
	/// Uses the type of the firing piece, so every piece of that type on the board clears.
	/// </summary>
	private int[] superEffectFive(int[] chains, int type)
	{
		for (int i = 0; i < 49; i++)
		{
			if (getJewels()[i].getType() == type && chains[i] <= 2 && chains[i] > 0)
			{
				chains[i] = 3;
				if (getJewels()[i].getSuperType() > 0)
				{
					chains = swapSuperEffect(i, chains);
				}
			}
		}
		return chains;
	}

	private int[] superEffectLorT(int[] chains, int superPosition)
	{
		// The eight cells around the centre; -100 later marks a neighbour that would wrap to
		// another row or column.
		int[] neighbors = new int[]
		{
			superPosition - 8,
			superPosition - 7,
			superPosition - 6,
			superPosition - 1,
			superPosition + 1,
			superPosition + 6,
			superPosition + 7,
			superPosition + 8
		};
		int col = getCol(superPosition);
		int row = getRow(superPosition);
		// Example: position 7 is col 0, row 1; position - 1 would be 6, the right end of row 0, so
		// entries 0, 3 and 5 are masked.
		if (col == 0)
		{
			neighbors[0] = -100;
			neighbors[3] = -100;
			neighbors[5] = -100;
		}
		else if (col == 6)
		{
			neighbors[2] = -100;
			neighbors[4] = -100;
			neighbors[7] = -100;
		}
		if (row == 0)
		{
			neighbors[0] = -100;
			neighbors[1] = -100;
			neighbors[2] = -100;
		}
		else if (row == 6)
		{
			neighbors[5] = -100;
			neighbors[6] = -100;
			neighbors[7] = -100;
		}
		for (int i = 0; i < neighbors.Length; i++)
		{
			if (neighbors[i] >= 0 && neighbors[i] < getJewelGameBoard().getItemNumbers() && chains[neighbors[i]] <= 2 && chains[neighbors[i]] > 0)
			{
				chains[neighbors[i]] = 3;
				if (getJewels()[neighbors[i]].getSuperType() > 0)
				{
					chains = swapSuperEffect(neighbors[i], chains);
				}
			}
		}
		return chains;
	}

	/// <summary>
	/// An ice cell below 3 clears when an orthogonal non-ice neighbour clears. Since ice neighbours
	/// are ignored, clearing never spreads from ice to ice, and isAdjacent stops ±1 from wrapping
	/// rows.
	/// </summary>
	private int checkIceChains(int position, int chain, int[] chains)
	{
		return (chain >= 3) 
		? chain : 
		((position - 1 >= 0 && isAdjacent(position, position - 1) && 
		getJewels()[position - 1].getType() != Monster.TYPE_ICE && chains[position - 1] >= 3) 
		? 3 : ((position + 1 < 49 && isAdjacent(position, position + 1) 
		&& getJewels()[position + 1].getType() != Monster.TYPE_ICE 
		&& chains[position + 1] >= 3) 
		? 3 : ((position - 7 >= 0 && isAdjacent(position, position - 7) 
		&& getJewels()[position - 7].getType() != Monster.TYPE_ICE 
		&& chains[position - 7] >= 3) 
		? 3 : ((position + 7 < 49 && isAdjacent(position, position + 7) 
		&& getJewels()[position + 7].getType() != Monster.TYPE_ICE 
		&& chains[position + 7] >= 3) 
		? 3 : chain))));
	}

	/// <summary>
	/// Turns step pieces (at most the usable ones) into row or column power-ups, spread out evenly. interval = usable
	/// pieces / step. For example, 40 pieces and 5 steps gives one every 8 pieces. Returns the
	/// changed positions, or null when step is 0 or less.
	/// </summary>
	public virtual int[] updateSuperMessageByLeaveStep(int step)
	{
		int[] result;
		if (step <= 0)
		{
			result = null;
		}
		else
		{
			int currentAllowUseNumber = getCurrentAllowUseNumber();
			int interval = currentAllowUseNumber / step;
			// When step exceeds the usable count, interval is 0, so consecutive pieces are picked
			// until every usable piece is used.
			int size = (step > currentAllowUseNumber) ? currentAllowUseNumber : step;
			int[] positions = null;
			int count = 0;
			int countdown = 0;
			for (int i = 0; i < getJewels().Length; i++)
			{
				if (getJewels()[i].getType() > 0)
				{
					// The countdown goes down only on cells with a positive type. Starting at 0,
					// it picks the first eligible piece. Pieces that already have a super type are
					// passed over without resetting it.
					countdown--;
					if (countdown <= 0 && count < size && getJewels()[i].getSuperType() == 0)
					{
						// UnityEngine.Random.Range with floats includes both ends, so column and
						// row power-ups each come up about half the time.
						getJewels()[i].setSuperType((UnityEngine.Random.Range(0f, 1f) <= 0.5f) ? ChainType.FourOnCol : ChainType.FourOnRow);
						if (positions == null)
						{
							positions = new int[size];
						}
						if (count < positions.Length)
						{
							positions[count] = i;
							count++;
						}
						countdown = interval;
					}
				}
			}
			// Null when no piece qualified, even though step was above 0.
			result = positions;
		}
		return result;
	}

	/// <summary>
	/// Counts cells with a positive type, items included; a missing board gives 0.
	/// </summary>
	private int getCurrentAllowUseNumber()
	{
		int result;
		if (getJewels() == null)
		{
			result = 0;
		}
		else
		{
			int count = 0;
			for (int i = 0; i < getJewels().Length; i++)
			{
				if (getJewels()[i].getType() > 0)
				{
					count++;
				}
			}
			UnityEngine.Debug.Log("numbers = " + count);
			result = count;
		}
		return result;
	}

	/// <summary>
	/// Example: 6 and 7 are col 6 row 0 and col 0 row 1, so they are not adjacent even though they
	/// differ by 1.
	/// </summary>
	public static bool isAdjacent(int position1, int position2)
	{
		int col = getCol(position1);
		int row = getRow(position1);
		int col2 = getCol(position2);
		int row2 = getRow(position2);
		return ((row == row2 && Math.Abs(col - col2) == 1) 
			|| (col == col2 && Math.Abs(row - row2) == 1));
	}

	/// <summary>
	/// Example: position 23 is col 2, and getRow gives row 3.
	/// </summary>
	public static int getCol(int position)
	{
		return position % 7;
	}

	public static int getRow(int position)
	{
		return position / 7;
	}

	/// <summary>
	/// True with probability about 1 - per for per between 0 and 1, since the float draw includes
	/// both ends.
	/// </summary>
	public static bool underPer(float per)
	{
		return UnityEngine.Random.Range(0f, 1f) > per;
	}

	/// <summary>
	/// The int overload excludes to, so the result is from to to - 1.
	/// </summary>
	public static int getRandomNumber(int from, int to)
	{
		return UnityEngine.Random.Range(from, to);
	}
}
