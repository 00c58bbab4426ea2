namespace WpfApplication1
{
    /// <summary>
    /// An item of the grid, shown and dragged to the list by its ID.
    /// </summary>
    public class Item
    {
        public int ID { get; set; }
    }
}
