/*
 * Keeps one slot per spawn point and, every frame, fills each empty slot with a random spawnable
 * item taken out of the inventory. It then calls the item's OnSpawned and raises
 * onItemSpawnedEvent so subclasses or listeners can place it. ReplaceItem empties a slot so the
 * next Update refills it. Subclasses that override Awake or Update must call the base, since Awake
 * builds the slots Update reads.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Utils
{
    public abstract class InventorySpawner : MonoBehaviour
    {
        public delegate void OnItemSpawned(SpawnableInventoryItem item, Transform location);

        [SerializeField] protected Inventory inventory;
        [SerializeField] protected Transform[] spawnPoints;

        private Element[] elements;

        public event OnItemSpawned onItemSpawnedEvent = (item, location) => { };

        protected virtual void Awake()
        {
            elements = new Element[spawnPoints.Length];
            for (var i = 0; i < elements.Length; i++)
            {
                elements[i] = new Element();
                elements[i].location = spawnPoints[i];
            }
        }

        protected virtual void Update()
        {
            foreach (var element in elements)
            {
                if (element.item == null)
                {
                    // An empty inventory leaves the slot empty, and the pick is retried every
                    // frame.
                    SpawnItem(element);
                }
            }
        }

        public void ReplaceItem(SpawnableInventoryItem item)
        {
            foreach (Element element in elements)
            {
                if (element.item == item)
                {
                    element.item = null;
                    break;
                }
            }
        }

        private void SpawnItem(Element element)
        {
            var availableItems = GenerateAvailableItems();
            if (availableItems.Count > 0)
            {
                var spawnedItem = availableItems[Random.Range(0, availableItems.Count)];

                if (spawnedItem != null)
                {
                    element.item = spawnedItem;
                    // Removing the item from the inventory reactivates it and keeps it from being
                    // picked for another slot.
                    inventory.RemoveItem(element.item);

                    spawnedItem.OnSpawned(element.location);
                    onItemSpawnedEvent(element.item, element.location);
                }
            }
        }

        private List<SpawnableInventoryItem> GenerateAvailableItems()
        {
            var availableItems = new List<SpawnableInventoryItem>();
            foreach (var item in inventory.Items)
            {
                // IsSubclassOf excludes the exact type, but SpawnableInventoryItem is abstract, so
                // every spawnable item passes.
                if (item.GetType().IsSubclassOf(typeof(SpawnableInventoryItem)))
                {
                    availableItems.Add(item as SpawnableInventoryItem);
                }
            }

            return availableItems;
        }

        private class Element
        {
            public SpawnableInventoryItem item;
            public Transform location;
        }
    }
}
