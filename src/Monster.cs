/*
 * Plain data for one board piece: a kind number, a protection level, a special-combination kind
 * and a destroy flag, set by the constructor and read or changed through virtual accessors.
 */
using System;
using UnityEngine;

[Serializable]
public class Monster

{	
	//种类类型值
	[NonSerialized]
	public static readonly int TYPE_NONE = -1;
	/// <summary>
	/// MonsterItem compares the kind with TYPE_ICE to choose the ice explosion frames.
	/// </summary>
	[NonSerialized]
	public static readonly int TYPE_ICE = -2;
	//种类等级值
	[NonSerialized]
	public const int LEVELTYPELEVEL =100;
	private int type;
	private int protectedLevel;
	private int superType;
	private bool canBeDestory;



	/// <summary>
	/// Leaves every field at its default: kind 0, no protection, no special kind and not
	/// destroyable.
	/// </summary>
	public Monster () 
	{	

	}

	public Monster (int typeInfo, int protectedLevelInfo, int superTypeInfo, bool canBeDestoryInfo)
	{
		type = typeInfo;
		protectedLevel = protectedLevelInfo;
		superType = superTypeInfo;
		canBeDestory = canBeDestoryInfo;
	}


	public virtual void setType(int typeInfo)
	{
		type = typeInfo;
	}

	public virtual int getType()
	{
		return type;
	}	
	
	public virtual int getProtectedLevel()
	{
		return protectedLevel;
	}

	public virtual void setProtectedLevel(int protectedLevelInfo)
	{
		protectedLevel = protectedLevelInfo;
	}

	public virtual int getSuperType()
	{
		return superType;
	}

	public virtual void setSuperType(int superTypeInfo)
	{
		superType = superTypeInfo;
	}
	public virtual bool isCanBeDestory()
	{
		return canBeDestory;
	}

}
