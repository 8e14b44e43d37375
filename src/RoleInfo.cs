/*
 * The fields are public and the class has only getters, so values come from direct assignment or
 * serialization rather than setters.
 */
using UnityEngine;

/// <summary>
/// 角色信息对象。
/// 包括 角色编号，角色名称，角色技能编号，角色购买价格。
/// </summary>
[System.Serializable]
public class RoleInfo : System.Object
{

	/*角色编号*/
	public int roleId;
	
	/*角色名称*/
	public string roleName;

	/*角色技能编号*/
    public int roleSkillId;
	
	/*角色购买价格*/
	public int roleWage;

	public virtual int getRoleId ()
	{
		return roleId;
	}

	public virtual string getRoleName ()
	{
		return roleName;
	}

	public virtual int getRoleSkillId ()
	{
		return roleSkillId;
	}

	public virtual int getRoleWage ()
	{
		return roleWage;
	}
}
