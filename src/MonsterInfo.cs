/*
 * Serializable monster record pairing a monsterId with its monsterName, each exposed through a
 * getter and setter that read or replace the public field.
 */
using UnityEngine;

[System.Serializable]

public class MonsterInfo {
	
	public int monsterId;
	public string monsterName;
	public virtual int getMonsterId (  )  {
		return this.monsterId;
	}
	
	public virtual void  setMonsterId ( int value  )  {
		this.monsterId = value;
	}
	
	public virtual string getMonsterName (  )  {
		return this.monsterName;
	}
	
	public virtual void  setMonsterName ( string value  )  {
		this.monsterName = value;
	}
}
