/*
 * An inventory item the spawner may place; OnSpawned receives its spawn point.
 */
using UnityEngine;

namespace Utils
{
    public abstract class SpawnableInventoryItem : InventoryItem
    {
        public virtual void OnSpawned(Transform location) {}
    }
}
