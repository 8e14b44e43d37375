/*
 * Holds one whole-board check result; firePosition starts at NONE_FIRE_POSTION (-1) until set,
 * beside chain, removal, move and bomb data.
 */
using UnityScript.Lang;

[System.Serializable]
public class AllCheckResultInfo {
    public int firePosition;
    public bool haveChains;
    public Array removeArray;
    public Array moveAndNewArray;
    public int maxStep;
    public BombEffect[] bombEffect;
    public static readonly int NONE_FIRE_POSTION = -1;
    public AllCheckResultInfo()
    {
        firePosition = NONE_FIRE_POSTION;
    }
}
