/// <summary>
/// Pairs an item with its count. The Count setter ignores negative values, and the constructor also
/// goes through it, so a negative starting count leaves 0.
/// </summary>
public class InventorySlotModel<T> where T:IInventorySlot
{
    private int _count;

    public InventorySlotModel(T item, int count)
    {
        this.Item = item;
        this.Count = count;
    }

    public int Count
    {
        get
        {
            return _count;
        }
        set
        {
            if (value >= 0)
            {
                _count = value;
            }
        }
    }

    public T Item { get; private set; }
}
