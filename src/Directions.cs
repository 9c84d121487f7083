/// <summary>
/// Four compass facings, numbered 0 to 3 clockwise from North.
/// </summary>
public enum Directions {
    North = 0,
    East = 1,
    South = 2,
    West = 3,
}
