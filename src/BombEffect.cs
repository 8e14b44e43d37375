/// <summary>
/// Serializable pair of an effect kind, from the TYPE_ constants, and a board position.
/// </summary>
[System.Serializable]
public class BombEffect {
    public const int TYPE_X_LINE = 1;
    public const int TYPE_Y_LINE = 2;
    public const int TYPE_FIVE = 3;
    public const int TYPE_LORT = 4;
    public int type;
    public int position;
}
