// How a level stands, as LevelManager.isWin reports it and callers compare through an (int) cast: still on, or won.
public enum GameOverResult { ON_GAME = 0, WIN = 1 }
