/// <summary>
/// Serializable per-position record: monster, result state, target position, wait step, leave flag.
/// </summary>
[System.Serializable]
public class CheckResultInfo {
    public int position;
    public Monster monster;
    public CheckResultState result;
    public int toPosition;
    public int waitStep;
    public bool isLeave;
}
