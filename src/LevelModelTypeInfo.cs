// The goal of a level (LevelModelInfo.mode): reach the score, remove pieces, bring down special pieces, free protected cells, break ice.
public class LevelModelTypeInfo {
	public const int SCORE = 0;
	public const int DELETEMONSTER = 1;
	public const int DROP_ITEM = 2;
	public const int PROTECT_MONSTER_SAVE = 3;
	public const int CLEAN_ICE = 4;
}
