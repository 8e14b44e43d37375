/*
 * Serializable pair of a roleId and its roleWage, each exposed through a getter and setter.
 */
using UnityEngine;

[System.Serializable]

public class LevelRoleInfo {
	
	public int roleId;
	public int roleWage;
	public virtual int getRoleId (  )  {
		return this.roleId;
	}
	
	public virtual void  setRoleId ( int value  )  {
		this.roleId = value;
	}
	
	public virtual int getRoleWage (  )  {
		return this.roleWage;
	}
	
	public virtual void  setRoleWage ( int value  )  {
		this.roleWage = value;
	}
}
