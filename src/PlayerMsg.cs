// The player's stored data; XyPlayerMsgImpl gives it.
public interface PlayerMsg {
	PlayerInfo getPlayerInfo();
	void initPlayer();
}
