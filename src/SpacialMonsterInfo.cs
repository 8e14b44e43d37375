/*
 * A plain serializable record of an id, a level and a vertical position.
 */
using UnityEngine;

[System.Serializable]
public class SpacialMonsterInfo
{
    public int id;
    public int level;
    public int positionY;
}
