// What a board check does to a cell: its piece is removed, moves, or comes in new.
public enum CheckResultState { Remove, Move, New }
