/*
 * Holds two integers for one round, a step count and a skill id, behind unchecked virtual
 * accessors. Both start at 0.
 */
using UnityEngine;

//这个对象保存一局玩家游戏中欠费的步数和使用的购买魔术.
[System.Serializable]
public class PaySettingInfo : System.Object {

	private int remainStep;
	private int presentSkillId;

	public virtual int getRemainStep() {
		return remainStep;
	}

	public virtual void setRemainStep(int remainStep) {
		this.remainStep = remainStep;
	}

	public virtual int getPresentSkillId() {
		return presentSkillId;
	}

	public virtual void setPresentSkillId(int presentSkillId) {
		this.presentSkillId = presentSkillId;
	}
}
