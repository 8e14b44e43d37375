/*
 * Shows a timed tip for the level the player is about to play, then blanks its text. Start runs as
 * a coroutine. After 0.3 seconds it looks up the target level and fills two icon slots and their
 * counts according to the level mode. It then writes the description and the time or step limit,
 * and calls initTipLevelCount and initLevelName to set sprites from the level id. About 2.15
 * seconds later cleanTipInfo empties the four text fields, while every sprite stays as set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameTipControl:MonoBehaviour
{

	public GameObject monster1;
	public GameObject monster2;
	public GUIText level_desc;
	public GUIText model_desc;
	public GUIText monster_num1;
	public GUIText monster_num2;
	private LevelInfo levelInfo;

	/// <summary>
	/// Read at fixed indexes up to 14 and at indexes taken from the level id's digits minus one.
	/// </summary>
	public Sprite[] levelTipNums;

	public Sprite[] levelRewardGoldNums;

	/// <summary>
	/// Slots 0 to 4 are used; ids up to 10 touch only slots 1 to 3.
	/// </summary>
	public GameObject[] levelCounts;

	public GameObject levelName;

	public GameObject levelNameDesc;

	public GameObject jbLevelDesc;
	// Use this for initialization
	public virtual IEnumerator Start ()
	{
		yield return new WaitForSeconds(0.3f);
		// Level id -1 is its own case throughout: it shows jbLevelDesc here, gets fixed sprites in
		// initTipLevelCount and skips the name-description sprite.
		levelInfo = GameData.getGameMsg ().getLevelInfo (GameData.getPlayerMsg ().getPlayerInfo ().getTargetLevelId ());

		if (levelInfo.getId () == -1) {
			jbLevelDesc.SetActive(true);
		}else{
			jbLevelDesc.SetActive(false);
		}
		// Modes 2 and 1 read entry 0 of their monster list with no length check, so that list
		// needs at least one entry. With exactly one entry the second slot gets the
		// no_special_monster sprite and monster_num2 keeps its previous text.
		if(levelInfo.getTypeInfo().levelMode.mode==2){
				((SpriteRenderer)monster1.GetComponent(typeof(SpriteRenderer))).sprite=Resources.Load(ImageManager.getMonsterDir(levelInfo.getTypeInfo().levelMode.spacialMonsters[0].id), typeof(Sprite)) as Sprite;
				monster_num1.text = string.Empty +levelInfo.getTypeInfo().levelMode.spacialMonsters[0].level;
				if(levelInfo.getTypeInfo().levelMode.spacialMonsters.Length>1){
					((SpriteRenderer)monster2.GetComponent(typeof(SpriteRenderer))).sprite=Resources.Load(ImageManager.getMonsterDir(levelInfo.getTypeInfo().levelMode.spacialMonsters[1].id), typeof(Sprite)) as Sprite;
					monster_num2.text = string.Empty +levelInfo.getTypeInfo().levelMode.spacialMonsters[1].level;
				}else{
					((SpriteRenderer)monster2.GetComponent(typeof(SpriteRenderer))).sprite=Resources.Load("no_special_monster", typeof(Sprite)) as Sprite;
				}

		} else if(levelInfo.getTypeInfo().levelMode.mode==1){
			((SpriteRenderer)monster1.GetComponent(typeof(SpriteRenderer))).sprite=Resources.Load(ImageManager.getMonsterDir(levelInfo.getTypeInfo().levelMode.deleteMonsters[0].monsterId), typeof(Sprite)) as Sprite;
			monster_num1.text = string.Empty +levelInfo.getTypeInfo().levelMode.deleteMonsters[0].monsterLevel;
			if(levelInfo.getTypeInfo().levelMode.deleteMonsters.Length>1){
				((SpriteRenderer)monster2.GetComponent(typeof(SpriteRenderer))).sprite=Resources.Load(ImageManager.getMonsterDir(levelInfo.getTypeInfo().levelMode.deleteMonsters[1].monsterId), typeof(Sprite)) as Sprite;
				monster_num2.text = string.Empty +levelInfo.getTypeInfo().levelMode.deleteMonsters[1].monsterLevel;
			}else{
				((SpriteRenderer)monster2.GetComponent(typeof(SpriteRenderer))).sprite=Resources.Load("no_special_monster", typeof(Sprite)) as Sprite;
			}
		} else if(levelInfo.getTypeInfo().levelMode.mode==3){
			((SpriteRenderer)monster1.GetComponent(typeof(SpriteRenderer))).sprite=Resources.Load("protected_icon", typeof(Sprite)) as Sprite;
			// Modes 3 and 4 pair a fixed icon with protectedNum or iceNum and always blank the
			// second slot; any other mode blanks both slots and leaves both count texts as they
			// were.
			monster_num1.text = string.Empty +levelInfo.getTypeInfo().levelMode.protectedNum;
			((SpriteRenderer)monster2.GetComponent(typeof(SpriteRenderer))).sprite=Resources.Load("no_special_monster", typeof(Sprite)) as Sprite;
		} else if(levelInfo.getTypeInfo().levelMode.mode==4){
			((SpriteRenderer)monster1.GetComponent(typeof(SpriteRenderer))).sprite=Resources.Load("ice_icon", typeof(Sprite)) as Sprite;
			monster_num1.text = string.Empty +levelInfo.getTypeInfo().levelMode.iceNum;
			((SpriteRenderer)monster2.GetComponent(typeof(SpriteRenderer))).sprite=Resources.Load("no_special_monster", typeof(Sprite)) as Sprite;
		}else{
			((SpriteRenderer)monster1.GetComponent(typeof(SpriteRenderer))).sprite=Resources.Load("no_special_monster", typeof(Sprite)) as Sprite;
			((SpriteRenderer)monster2.GetComponent(typeof(SpriteRenderer))).sprite=Resources.Load("no_special_monster", typeof(Sprite)) as Sprite;
		}

		level_desc.text = levelInfo.desc;
		// isTime picks which limit is shown: the time value with a seconds suffix, or the step
		// value with a steps suffix.
		if(levelInfo.getTypeInfo().isTime)
			model_desc.text = "限用时间"+levelInfo.getTypeInfo().time+"秒";
		else 
			model_desc.text = "限用步数"+levelInfo.getTypeInfo().step+"步";

		TextUtil.TextAdaptive (level_desc, 32);
		TextUtil.TextAdaptive (model_desc, 32);
		TextUtil.TextAdaptive (monster_num1, 32);
		TextUtil.TextAdaptive (monster_num2, 32);

		initTipLevelCount ();
		initLevelName ();

		// The tip text stays up about 2.45 seconds from Start in all.
		yield return new WaitForSeconds(2.15f);
		cleanTipInfo ();

	}

	/// <summary>
	/// Builds the level number from sprite slots, using each digit minus one as an index. For id 7,
	/// slots 1 to 3 get entries 10, 6 and 11, and id 10 gives 10, 9 and 11. For id 23, slots 0 to 4
	/// get 10, 1, 9, 2 and 11. For id 20 the units digit is zero, so slot 3 gets entry 11 and slot
	/// 4 is left untouched.
	/// </summary>
	void initTipLevelCount(){
		if (levelInfo.getId () == -1) {
			((SpriteRenderer)levelCounts [1].GetComponent (typeof(SpriteRenderer))).sprite = levelTipNums [12];
			((SpriteRenderer)levelCounts [2].GetComponent (typeof(SpriteRenderer))).sprite = levelTipNums [13];
			((SpriteRenderer)levelCounts [3].GetComponent (typeof(SpriteRenderer))).sprite = levelTipNums [14];
		} else if(levelInfo.getId () <= 10) {
			((SpriteRenderer)levelCounts [1].GetComponent (typeof(SpriteRenderer))).sprite = levelTipNums [10];
			((SpriteRenderer)levelCounts [2].GetComponent (typeof(SpriteRenderer))).sprite = levelTipNums [levelInfo.getId () - 1];
			((SpriteRenderer)levelCounts [3].GetComponent (typeof(SpriteRenderer))).sprite = levelTipNums [11];
		} else if(levelInfo.getId () > 10){
			((SpriteRenderer)levelCounts [0].GetComponent (typeof(SpriteRenderer))).sprite = levelTipNums [10];
			((SpriteRenderer)levelCounts [1].GetComponent (typeof(SpriteRenderer))).sprite = levelTipNums [levelInfo.getId () / 10-1]; 
			((SpriteRenderer)levelCounts [2].GetComponent (typeof(SpriteRenderer))).sprite = levelTipNums [9]; 
			if(levelInfo.getId()%10==0)
				((SpriteRenderer)levelCounts [3].GetComponent (typeof(SpriteRenderer))).sprite = levelTipNums [11];
			else{
				((SpriteRenderer)levelCounts [3].GetComponent (typeof(SpriteRenderer))).sprite = levelTipNums [levelInfo.getId () % 10-1];
				((SpriteRenderer)levelCounts [4].GetComponent (typeof(SpriteRenderer))).sprite = levelTipNums [11];
			}
		}
	}

	/// <summary>
	/// Even ids get level_tip_xia and odd ids level_tip_shang. Id -1 leaves levelNameDesc as it
	/// was, but a level name image is still loaded for it.
	/// </summary>
	void initLevelName(){
		if (levelInfo.getId () != -1) {
			if (levelInfo.getId () % 2 == 0)
				((SpriteRenderer)levelNameDesc.GetComponent (typeof(SpriteRenderer))).sprite = Resources.Load ("level_tip_xia", typeof(Sprite)) as Sprite;
			else
				((SpriteRenderer)levelNameDesc.GetComponent (typeof(SpriteRenderer))).sprite = Resources.Load ("level_tip_shang", typeof(Sprite)) as Sprite;
		}

		((SpriteRenderer)levelName.GetComponent (typeof(SpriteRenderer))).sprite=Resources.Load(ImageManager.getLevelNameImg(levelInfo.getId()), typeof(Sprite)) as Sprite;
	}

	/// <summary>
	/// Clears only the four text fields; sprite slots and jbLevelDesc keep their state.
	/// </summary>
	public virtual void  cleanTipInfo (){
		model_desc.text=string.Empty;
		level_desc.text=string.Empty;
		monster_num1.text=string.Empty;
		monster_num2.text=string.Empty;
	}

	// Update is called once per frame
	public virtual void  Update (){
}

	public virtual void  Main (){
	}
}
