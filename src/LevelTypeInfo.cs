/*
 * Serializable level rules: the isTime flag, time and step counts, and the mode and tag records.
 */
using UnityEngine;

[System.Serializable]

public class LevelTypeInfo {
	public bool isTime;
	public int time;
	public int step;
	public LevelModelInfo levelMode;
	public LevelTagInfo levelTag;
}
