/// <summary>
/// Stages of a cell. Empty aliases Free (1), so Sprout continues as 2 and Dead ends at 6.
/// </summary>
public enum SweetTreeCellStatus
{
    Locked,
    Free,
    Empty = Free,
    Sprout,
    Plant,
    Tree,
    Fruitful,
    Dead
}
