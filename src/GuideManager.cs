/// <summary>
/// Drives a scripted tutorial board for levels 1 to 4 on a 7 by 7 layout, where a position is row
/// times 7 plus column. createNew picks the guide type from the level id, fixes the one swap the
/// player may make, and fills jewels from the matching start table. isAllowMove accepts only that
/// swap, in either order, and for types 1 and 2 rewrites jewels from the after table.
/// getcheckResultInfo then returns the scripted remove, move and new steps and clears the working
/// flag, so it belongs after isAllowMove.
/// </summary>
[System.Serializable]
public class GuideManager
{
	private JewelGameBoard jewelGameBoard;

	private Monster[] jewels;

	/// <summary>
	/// Set by setFirstGuideType when the level has a guide type; getcheckResultInfo clears it for
	/// types 1 to 4.
	/// </summary>
	private bool workState = false;

	private int guideType = 0;

	/// <summary>
	/// With canSwaposition2, the only pair isAllowMove accepts; both stay 0 when guideType is 0.
	/// </summary>
	private int canSwaposition1;

	private int canSwaposition2;

	private int currentLevel;

	private bool cancelGuide=false;

	private bool canRemove;

	private int[] removePositions;

	/// <summary>
	/// Each table holds 49 entries read row-major, so index = row*7 + col.
	/// </summary>
	[System.NonSerialized]
	public static readonly int[] guideType1Monsters = new int[ ] {
			-1, -1,  -1, -1, -1, -1, -1,
			-1, 5, 1, 2, 3, 4, -1, -1,
			3, 2, 4, 2, 5, -1, -1, 2,
			1, 5, 3, 1, -1, -1, 3, 5,
			3, 1, 2, -1, -1, 1, 2, 4,
			2, 4, -1, -1, -1, -1, -1, -1,
			-1, -1 };

	/// <summary>
	/// The board once the scripted swap and its clear have run; it differs from the start table
	/// only at 9, 11, 16 and 18.
	/// </summary>
	[System.NonSerialized]
	public static readonly int[] guideAfterType1Monsters = new int[ ] {
			-1, -1,  -1, -1, -1, -1, -1,
			-1, 5, 4, 2, 2, 4, -1, -1,
			3, 3, 4, 3, 5, -1, -1, 2,
			1, 5, 3, 1, -1, -1, 3, 5,
			3, 1, 2, -1, -1, 1, 2, 4,
			2, 4, -1, -1, -1, -1, -1, -1,
			-1, -1 };

	[System.NonSerialized]
	public static readonly int[] guideType2Monsters = new int[]{
		2,12,13,14,13,12,2, 
		16,13,12,16,14,15,2,
		15,12,14,12,16,13,15,
		14,12,2,14,12,14,12,
		15,15,2,16,15,16,13,
		16,12,13,14,13,16,14,
		2,12,16,12,13,13,14
	};

	/// <summary>
	/// Differs from the type 2 start table at 1, 8, 9 and 15; position 22 keeps its type but
	/// afterMoveCreateNewBoard gives it the third constructor argument 11.
	/// </summary>
	[System.NonSerialized]
	public static readonly int[] guideAfterType2Monsters = new int[ ] {
		2,15,13,14,13,12,2,
		16,12,13,16,14,15,2,
		15,16,14,12,16,13,15,
		14,12,2,14,12,14,12,
		15,15,2,16,15,16,13,
		16,12,13,14,13,16,14,
		2,12,16,12,13,13,14
	};

	[System.NonSerialized]
	public static readonly int[] guideType3Monsters=new int[]{
		25,24,26,23,25,26,25,
		23,24,25,24,1,1,23,
		26,23,1,2,23,26,25,
		25,25,26,2,24,1,24,
		24,24,2,25,2,2,25,
		1,23,2,26,2,25,26,
		24,25,26,23,25,24,1
	};


	/// <summary>
	/// Has -1 and -2 cells alongside tile values and no after table, so an accepted type 4 swap
	/// leaves jewels unchanged.
	/// </summary>
	[System.NonSerialized]
	public static readonly int[] guideType4Monsters = new int[ ] {
		12,14,14,2,13,12,16,
		16,12,13,15,13,14,15,
		15,16,15,2,15,2,13,
		14,14,-2,-1,-2,14,12,
		15,13,-2,-2,-2,15,16,
		12,13,16,13,12,16,15,
		2,2,15,15,16,12,14
	};

	/// <summary>
	/// Order matters: jewels must exist and the guide type must be set before setCanSwapPosition
	/// and initGuideBoard read them. The init loop writes 49 cells, so cols*rows must be at least
	/// 49 for levels 1 to 4; other levels write no cell and jewels stays all null.
	/// </summary>
	public static GuideManager createNew(int[] newMonsterList,int levelId)
	{
		GuideManager guideManager = new GuideManager();
		guideManager.currentLevel=levelId;
		guideManager.jewelGameBoard = JewelGameBoard.createNew (newMonsterList.Length);
		guideManager.jewels = new Monster[guideManager.getJewelGameBoard ().getCols () * guideManager.getJewelGameBoard ().getRows ()];
		guideManager.setFirstGuideType (levelId);
		guideManager.setCanSwapPosition (guideManager.getGuideType());
		guideManager.initGuideBoard();
		return guideManager;
	}

	public virtual bool isCanRemove(){
		return canRemove;
	}

	public virtual void setCanRemove(bool value){
		canRemove = value;
	}

	public virtual int[] getRemovePositions(){
		return removePositions;
	}



	/// <summary>
	/// Types 0, 3 and 4 get empty arrays with bombEffect null. Only types 1 and 2 produce steps,
	/// and only types 1 to 4 clear workState.
	/// </summary>
	public virtual AllCheckResultInfo getcheckResultInfo(){
		AllCheckResultInfo allCheckResultInfo = new AllCheckResultInfo();
		allCheckResultInfo.removeArray = new UnityScript.Lang.Array();
		allCheckResultInfo.moveAndNewArray = new UnityScript.Lang.Array();
		allCheckResultInfo.bombEffect = null;
		if(getGuideType()==1){
			workState=false;
			CheckResultInfo[] removeInfo = new CheckResultInfo[3];
			// For type 1 the swap forms a row of three at positions 16 to 18, all of the type
			// swapped in from 10. The tiles at 9 to 11, one row up, drop into it, and 9 to 11 are
			// refilled from the post-swap board.
			int[] guideMonsterRemove = new int[]{16,17,18};
			int[] guideMonsterMove = new int[]{9,10,11};
			int[] guideMonsterToPos = new int[]{16,17,18};
			CheckResultInfo[] moveInfo = new CheckResultInfo[3];
			CheckResultInfo[] newInfo = new CheckResultInfo[3];
			int[] guideMonsterNew = new int[]{9,10,11};
			for(int id=0;id<3;id++){
				removeInfo[id]=new CheckResultInfo();
				removeInfo[id].position=guideMonsterRemove[id];
				removeInfo[id].toPosition=removeInfo[id].position;
				removeInfo[id].monster = new Monster(guideType1Monsters[canSwaposition1],0,0,true);
				removeInfo[id].result = CheckResultState.Remove;
				allCheckResultInfo.removeArray.push(removeInfo[id]);
				moveInfo[id]=new CheckResultInfo();
				moveInfo[id].position=guideMonsterMove[id];
				// A moved tile takes the after-table type at its destination, e.g. the tile from 9
				// lands on 16 as guideAfterType1Monsters[16], so the fall ends matching jewels.
				moveInfo[id].monster = new Monster(guideAfterType1Monsters[guideMonsterToPos[id]],0,0,true);
				moveInfo[id].result=CheckResultState.Move;
				moveInfo[id].toPosition=guideMonsterToPos[id];
				allCheckResultInfo.moveAndNewArray.push(moveInfo[id]);
				newInfo[id] =new CheckResultInfo();
				newInfo[id].position=guideMonsterNew[id];
				// New entries reuse the Monster objects already in jewels, which hold the after
				// table only once isAllowMove has accepted the swap.
				newInfo[id].monster = getJewels()[guideMonsterNew[id]];
				newInfo[id].result=CheckResultState.New;
				newInfo[id].toPosition=guideMonsterNew[id];
				newInfo[id].waitStep=0;
				allCheckResultInfo.moveAndNewArray.push(newInfo[id]);
			}

		}else if(getGuideType()==2){
			workState=false;
			// Swapping 8 and 9 makes positions 1, 8, 15 and 22 in column 1 share one type.
			// Positions 1, 15 and 22 are removed, and the tile at 8 falls to 22 with the same
			// argument 11 that afterMoveCreateNewBoard uses there.
			CheckResultInfo removeInfo1=new CheckResultInfo();
			removeInfo1.position=1;
			removeInfo1.toPosition=removeInfo1.position;
			removeInfo1.monster=new Monster(guideType2Monsters[1],0,0,true);
			removeInfo1.result=CheckResultState.Remove;
			allCheckResultInfo.removeArray.push(removeInfo1);

			CheckResultInfo removeInfo2=new CheckResultInfo();
			removeInfo2.position=15;
			removeInfo2.toPosition=removeInfo2.position;
			removeInfo2.monster = new Monster(guideType2Monsters[15],0,0,true);
			removeInfo2.result=CheckResultState.Remove;
			allCheckResultInfo.removeArray.push(removeInfo2);

			CheckResultInfo removeInfo3=new CheckResultInfo();
			removeInfo3.position=22;
			removeInfo3.toPosition=removeInfo3.position;
			removeInfo3.monster = new Monster(guideType2Monsters[22],0,0,true);
			removeInfo3.result=CheckResultState.Remove;
			allCheckResultInfo.removeArray.push(removeInfo3);

			CheckResultInfo moveInfo =new CheckResultInfo();
			moveInfo.position=8;
			moveInfo.toPosition=22;
			moveInfo.monster = new Monster(guideAfterType2Monsters[22],0,11,true);
			moveInfo.result=CheckResultState.Move;
			allCheckResultInfo.moveAndNewArray.push(moveInfo);

			CheckResultInfo newInfo1 = new CheckResultInfo();
			newInfo1.position=1;
			newInfo1.monster=new Monster(guideAfterType2Monsters[1],0,0,true);
			newInfo1.result=CheckResultState.New;
			newInfo1.toPosition=1;
			// waitStep falls from 2 at the top refill, position 1, through 1 at 8 to 0 at 15.
			newInfo1.waitStep = 2;
			allCheckResultInfo.moveAndNewArray.push(newInfo1);

			CheckResultInfo newInfo2 = new CheckResultInfo();
			newInfo2.position=8;
			newInfo2.monster = new Monster(guideAfterType2Monsters[8],0,0,true);
			newInfo2.result=CheckResultState.New;
			newInfo2.toPosition=8;
			newInfo2.waitStep =1;
			allCheckResultInfo.moveAndNewArray.push(newInfo2);

			CheckResultInfo newInfo3=new CheckResultInfo();
			newInfo3.position=15;
			newInfo3.monster =new Monster(guideAfterType2Monsters[15],0,0,true);
			newInfo3.result=CheckResultState.New;
			newInfo3.toPosition=15;
			newInfo3.waitStep=0;
			allCheckResultInfo.moveAndNewArray.push(newInfo3);
		}else if(getGuideType()==3){
			workState=false;
		}else if(getGuideType()==4){
			workState=false;
		}
		return allCheckResultInfo;
	}

	public virtual bool isCancelGuide()
	{
		return cancelGuide;
	}

	public virtual void setCancelGuide(bool cancel)
	{
		cancelGuide = cancel;
	}

	public virtual bool isWorking()
	{
		return workState;
	}

	public virtual void setWorking(bool state)
	{
		workState = state;
	}

	public virtual int getGuideType()
	{
		return guideType;
	}

	/// <summary>
	/// On a fresh instance, levels outside 1 to 4 leave guideType at 0 and workState false.
	/// </summary>
	public virtual void setFirstGuideType(int level)
	{
		if(level==1)
			guideType = 1;
		else if(level==2)
			guideType = 2;
		else if(level==3)
			guideType = 3;
		else if(level==4)
			guideType = 4;
		if(guideType !=0)
			workState = true;
	}

	public virtual int getCanSwaposition1()
	{
		return canSwaposition1;
	}

	public virtual int getCanSwaposition2()
	{
		return canSwaposition2;
	}

	/// <summary>
	/// Also overwrites guideType with type; createNew passes the current type, so it is unchanged
	/// there. Types 1 and 4 share the pair 10 and 17.
	/// </summary>
	public virtual void setCanSwapPosition(int type)
	{
		guideType = type;
		if(type==1){
			canSwaposition1=10;
			canSwaposition2=17;
		}
		else if(type==2){
			canSwaposition1=8;
			canSwaposition2=9;
		}else if(type==3){
			canSwaposition1=30;
			canSwaposition2=31;
		}else if(type==4){
			canSwaposition1=10;
			canSwaposition2=17;
		}
	}

	/// <summary>
	/// For type 1, (17,10) is accepted as well as (10,17). On acceptance jewels is rebuilt before
	/// true is returned, and every repeat call rebuilds it again; a rejected pair leaves it
	/// untouched.
	/// </summary>
	public virtual bool isAllowMove(int position1,int position2)
	{
		if(position1==getCanSwaposition1()&&position2==getCanSwaposition2()){
			afterMoveCreateNewBoard();
			return true;
		}else if(position2==getCanSwaposition1()&&position1==getCanSwaposition2()){
			afterMoveCreateNewBoard();
			return true;
		}else{
			return false;
		}
	}

	/// <summary>
	/// Every cell gets a new Monster, so references held from before the swap do not see the new
	/// board.
	/// </summary>
	public virtual void afterMoveCreateNewBoard()
	{
		for(int i=0;i<49;i++){
			if(getGuideType() == 1){
				getJewels()[i] = new Monster(guideAfterType1Monsters[i],0,0,true);
			}else if(getGuideType() == 2){
				if(i==22)
					getJewels()[i]=new Monster(guideAfterType2Monsters[i],0,11,true);
				else
					getJewels()[i] = new Monster(guideAfterType2Monsters[i],0,0,true);
			}
		}
	}

	public virtual void initGuideBoard()
	{
		for(int i=0;i<49;i++){
			if(getGuideType() == 1){
				getJewels()[i] = new Monster(guideType1Monsters[i],0,0,true);
			}else if(getGuideType() == 2){
				getJewels()[i] = new Monster(guideType2Monsters[i],0,0,true);
			}else if(getGuideType() == 3){
				getJewels()[i] = new Monster(guideType3Monsters[i],0,0,true);
			}else if(getGuideType() == 4){
				getJewels()[i] = new Monster(guideType4Monsters[i],0,0,true);
			}
		}
	}

	public virtual Monster[] getJewels()
	{
		return jewels;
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
	/// Uses the board's column count, while getCol and getRow assume 7. For example, position 17
	/// gives column 3 and row 2, and getPosition(3, 2) gives 17 back.
	/// </summary>
	public virtual int getPosition(int nowcols, int nowrows)
	{
		return nowrows * getJewelGameBoard().getCols() + nowcols;
	}

	public static int getCol(int position)
	{
		return position % 7;
	}

	public static int getRow(int position)
	{
		return position / 7;
	}
}
