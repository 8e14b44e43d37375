/*
 * Describes one pay point: its id, display name, prompt text and price. The static factory
 * getPayInfo is the only code here that fills these values. It maps an id from 1 to 23 onto a
 * fixed price and texts, and callers read them back through the virtual getters. Prices are
 * integers that track the yuan amounts in the texts at a factor of 100.
 */
using UnityEngine;

/// <summary>
/// 购买信息。
/// 包括 购买道具编号，道具名称，道具描述，道具价格。
/// pointNum
/// 	购买道具编号
/// 
/// money
/// 	购买该道具的价格
/// </summary>
[System.Serializable]
public  class PayInfo : System.Object
{
	
	/*购买编号*/
	private int pointNum;

	/*道具名称*/
	private string propName;

	/*道具描述*/
	private string propDesc;

	/*道具价格*/
	private int money;

	
	/// <summary>
	/// Builds a new object on every call, so a caller can change the result without affecting any
	/// other caller. An id outside 1 to 23 still returns an object with that id, but with money 0
	/// and a null name and description. That looks like the free entries except for the null texts,
	/// so check the name to detect an unknown id.
	/// </summary>
	public static PayInfo getPayInfo (int pointNum)
	{
		PayInfo p = new PayInfo ();
		p.setPointNum (pointNum);
		if (pointNum == 1) {
			
			// Each branch sets the price and both texts together. Here 200 goes with the 2 yuan in
			// the text, so a new entry should keep the factor of 100.
			p.setMoney (200);
			p.setPropName ("金币2000");
			p.setPropDesc ("购买金币2000，仅需2元");
			
		} else if (pointNum == 2) {
			p.setMoney (400);
			p.setPropName ("金币4000");
			p.setPropDesc ("购买金币4000，仅需4元");
		} else if (pointNum == 3) {
			p.setMoney (600);
			p.setPropName ("金币6000");
			p.setPropDesc ("购买金币6000，仅需6元");
		} else if (pointNum == 4) {
			p.setMoney (800);
			p.setPropName ("金币8000");
			p.setPropDesc ("购买金币8000，仅需8元");
		} else if (pointNum == 5) {
			p.setMoney (1000);
			p.setPropName ("金币10000");
			p.setPropDesc ("购买金币10000，仅需10元");
		} else if (pointNum == 6) {
			p.setMoney (1000);
			p.setPropName ("双倍步数");
			p.setPropDesc ("购买双倍步数需信息费10元（不含通信费），是否确定购买");
		} else if (pointNum == 7) {
			p.setMoney (1000);
			p.setPropName ("双倍时间");
			p.setPropDesc ("购买双倍时间需信息费10元（不含通信费），是否确定购买");
		} else if (pointNum == 8) {
			p.setMoney (1000);
			p.setPropName ("买8000送2000");
			p.setPropDesc ("您的金币不足，购买8000金币，\n免费赠送2000金币，仅需10元（不含通信费）。");
		} else if (pointNum == 9) {
			p.setMoney (1000);
			p.setPropName ("购买步数");
			p.setPropDesc ("购买5步，需10元");
		} else if (pointNum == 10) {
			p.setMoney (1000);
			p.setPropName ("送金币10000");
			p.setPropDesc ("送金币10000，需要信息费10元（不含通信费），点击确定解领取。");
		} else if (pointNum == 11) {
			p.setMoney (1000);
			p.setPropName ("购买道具");
			p.setPropDesc ("想要顺利通关？让俺老孙助您一臂之力！下一关免费使用神秘道具一次，需要信息费10元（不含通信费），点击确定领取。");
		} else if (pointNum == 12) {
			p.setMoney (1000);
			p.setPropName ("购买金币");
			p.setPropDesc ("恭喜您成为本关的幸运儿，购买8000金币，\n免费赠送2000金币，仅需10元（不含通信费）。");
		} else if (pointNum == 13) {
			// Ids 13 to 16 and 18 have a price of 0. Ids 13 and 14 match in every value except the
			// id.
			p.setMoney (0);
			p.setPropName ("送2000金币");
			p.setPropDesc ("恭喜您成为本关的幸运儿，\n免费赠送2000金币，仅需0元（不含通信费）。");
		} else if (pointNum == 14) {
			p.setMoney (0);
			p.setPropName ("送2000金币");
			p.setPropDesc ("恭喜您成为本关的幸运儿，\n免费赠送2000金币，仅需0元（不含通信费）。");
		} else if (pointNum == 15) {
			p.setMoney (0);
			p.setPropName ("送道具");
			p.setPropDesc ("想要顺利通关？让俺老孙助您一臂之力！下一关免费使用神秘道具一次，需要信息费0元（不含通信费），点击确定领取。");
		} else if (pointNum == 16) {
			p.setMoney (0);
			p.setPropName ("送步数");
			p.setPropDesc ("赠送步数，需信息费0元");
		}else if (pointNum == 17) {
			p.setMoney (1000);
			p.setPropName ("再玩一次金币关卡");
			p.setPropDesc ("不够，再来一局，10元30秒金币关卡");
		}else if (pointNum == 18) {
			p.setMoney (0);
			p.setPropName ("免费赠送时间");
			p.setPropDesc ("免费送你15秒,仅需0元,点击确认!");
		}else if (pointNum == 19) {
			p.setMoney (1000);
			p.setPropName ("购买时间");
			p.setPropDesc ("10元增加10秒，点击确认八戒免费加送5秒!");
		}else if (pointNum == 20) {
			p.setMoney (400);
			p.setPropName ("加15秒");
			p.setPropDesc ("加15秒4元");
		}else if (pointNum == 21) {
			p.setMoney (400);
			p.setPropName ("加5步");
			p.setPropDesc ("加5步4元");
		}else if (pointNum == 22) {
			// Ids 20 to 23 reuse names of earlier entries at lower prices: 22 and 6 share a name
			// but cost 600 and 1000. Look entries up by id, not by name.
			p.setMoney (600);
			p.setPropName ("双倍步数");
			p.setPropDesc ("双倍步数6元");
		}else if (pointNum == 23) {
			p.setMoney (600);
			p.setPropName ("双倍时间");
			p.setPropDesc ("双倍时间6元");
		}
		return p;
	}

	public virtual  int getPointNum ()
	{
		return pointNum;
	}
	
	public virtual void  setPointNum (int pointNum)
	{
		this.pointNum = pointNum;
	}
	
	public virtual  int getMoney ()
	{
		return money;
	}
	
	public virtual void  setMoney (int money)
	{
		this.money = money;
	}
	
	public virtual  string getPropName ()
	{
		return propName;
	}
	
	public virtual void  setPropName (string propName)
	{
		this.propName = propName;
	}
	
	public virtual  string getPropDesc ()
	{
		return propDesc;
	}
	
	public virtual void  setPropDesc (string propDesc)
	{
		this.propDesc = propDesc;
	}
}
