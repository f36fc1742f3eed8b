/*
 * Declares the contract for an inventory of IInventorySlot items held as InventorySlotModel slots:
 * get, add one or many, remove, check for existence, and step next or previous over VisibleItems.
 * The SLOTS_COUNT constant and the position field are left for subclasses to use.
 */
using System.Collections.Generic;



public abstract class BaseInventoryModel<T> where T : IInventorySlot
{
    public const int SLOTS_COUNT = 5;
    public int position;
    public List<InventorySlotModel<T>> Slots { get; protected set; }
    public abstract List<InventorySlotModel<T>> VisibleItems { get; }
    public abstract InventorySlotModel<T> Get(int index);
    public abstract void Remove(T item);
    public abstract void Add(T item);
    public abstract void Add(List<T> item);
    public abstract void GoNext();
    public abstract void GoPrevious();
    public abstract bool Exist(T item);
}
