// Whether a control is waiting for a touch or handling one.
public enum TouchState { UnTouching, Touching }
