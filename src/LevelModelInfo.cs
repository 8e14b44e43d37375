/*
 * Serializable record of a level mode, monster lists, and protectedNum and iceNum counts.
 */
using UnityEngine;

[System.Serializable]

public class LevelModelInfo {
	
	public int mode;
	public DeleteMonsterInfo[] deleteMonsters;
	public SpacialMonsterInfo[] spacialMonsters;
	public int protectedNum;
	public int iceNum;
}
