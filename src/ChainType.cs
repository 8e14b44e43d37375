/// <summary>
/// Integer codes 10 to 13 naming special chain shapes, such as LorT and Five.
/// </summary>
[System.Serializable]
public class ChainType {
    public const int LorT = 10;
    public const int FourOnRow = 11;
    public const int FourOnCol = 12;
    public const int Five = 13;
}
