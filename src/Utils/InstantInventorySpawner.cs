/*
 * Handles each spawn from the base spawner by activating the item and moving it straight to the
 * spawn point's position, with no transition; it listens only while enabled.
 */
using UnityEngine;

namespace Utils
{
    public class InstantInventorySpawner : InventorySpawner
    {
        protected void OnEnable()
        {
            onItemSpawnedEvent += OnItemSpawnedEvent;
        }

        protected void OnDisable()
        {
            onItemSpawnedEvent -= OnItemSpawnedEvent;
        }

        private void OnItemSpawnedEvent(InventoryItem item, Transform point)
        {
            item.gameObject.SetActive(true);
            item.transform.position = point.position;
        }
    }
}
