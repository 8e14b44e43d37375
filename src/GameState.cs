// Where a board game is: waiting to start, in play, playing out its end, over, or showing a guide.
public enum GameState { WaitingPlaying, Playing, EndTime, End, LevelGuide }
