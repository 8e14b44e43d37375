/*
 * Holds a skill's id, price and name in private fields behind virtual get and set pairs. The
 * setters store values unchecked, and the name is null until set.
 */
using UnityEngine;

[System.Serializable]
public  class SkillInfo : System.Object
{
/*购买编号 */
	private int skillId;

	/*道具价格 */
	private int skillPrice;
	
	/*道具名称*/
	private string skillName;
	
	public virtual int getSkillId ()
	{
		return skillId;
	}
	
	public virtual void setSkillId (int skillId)
	{
		this.skillId = skillId;
	}
	
	public virtual int getSkillPrice ()
	{
		return skillPrice;
	}
	
	public virtual void setSkillPrice (int skillPrice)
	{
		this.skillPrice = skillPrice;
	}
	
	public virtual string getSkillName ()
	{
		return skillName;
	}
	
	public virtual void setSkillName (string skillName)
	{
		this.skillName = skillName;
	}
}
