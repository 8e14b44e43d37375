/*
 * Data holder for one level: id, desc, score, open skills, monster ids, basePro (default 1.0), and
 * a LevelTypeInfo holding the level's rules. Each getter and setter pair reads or replaces one
 * public field.
 */
using UnityEngine;

[System.Serializable]

public class LevelInfo {
	
	public int id;
	public string desc;
	public int score;
	public SkillInfo[] openSkills;
	public int[] monsters;
	public float basePro = 1.0f;
	public LevelTypeInfo typeInfo;
	
	
	public virtual LevelTypeInfo getTypeInfo (  )  {
		return this.typeInfo;
	}
	
	public virtual void  setTypeInfo ( LevelTypeInfo value  )  {
		this.typeInfo = value;
	}
	
	public virtual float getBasePro (  )  {
		return this.basePro;
	}
	
	public virtual void  setBasePro ( float value  )  {
		this.basePro = value;
	}
	
	/// <summary>
	/// Returns the array itself, so a caller's changes to it affect this level; setMonsters
	/// likewise stores the caller's array.
	/// </summary>
	public virtual int[] getMonsters (  )  {
		return this.monsters;
	}
	
	public virtual void  setMonsters ( int[] value  )  {
		this.monsters = value;
	}
	
	public virtual SkillInfo[] getOpenSkills (  )  {
		return this.openSkills;
	}
	
	public virtual void  setOpenSkills ( SkillInfo[] value  )  {
		this.openSkills = value;
	}
	
	public virtual int getScore (  )  {
		return this.score;
	}
	
	public virtual void  setScore ( int value  )  {
		this.score = value;
	}
	
	public virtual string getDesc (  )  {
		return this.desc;
	}
	
	public virtual void  setDesc ( string value  )  {
		this.desc = value;
	}
	
	public virtual int getId (  )  {
		return this.id;
	}
	
	public virtual void  setId ( int value  )  {
		this.id = value;
	}
}
