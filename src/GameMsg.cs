// The level data that the game reads (levels and their rewards); XyGameMsgImpl gives it.
public interface GameMsg {
	LevelInfo getLevelInfo(int levelId);
	LevelRewardInfo getRewardInfo(int levelId);
}
