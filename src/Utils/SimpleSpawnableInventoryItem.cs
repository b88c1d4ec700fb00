namespace Utils
{
    /// <summary>
    /// A spawnable inventory item with no hooks of its own, for scene objects that only need to be
    /// held and placed.
    /// </summary>
    public class SimpleSpawnableInventoryItem : SpawnableInventoryItem
    {
    }
}
