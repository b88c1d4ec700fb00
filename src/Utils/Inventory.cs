/*
 * Keeps a list of InventoryItem components, and a held item's GameObject is inactive. Adding hides
 * an item and removing shows it again; each time the item's hook is called and then the matching
 * event is raised. Adding a duplicate or removing an absent item does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
    public class Inventory : MonoBehaviour
    {
        public delegate void OnItemAdded(InventoryItem item);

        public delegate void OnItemRemoved(InventoryItem item);

        [SerializeField] private List<InventoryItem> items;
        [SerializeField] private bool dissableOnStart = true;

        /// <summary>
        /// Starting each event with an empty handler lets it be raised without a null check.
        /// </summary>
        public event OnItemAdded onItemAddedEvent = (item => { });

        public event OnItemRemoved onItemRemovedEvent = (item => { });

        public IEnumerable<InventoryItem> Items
        {
            get { return items; }
        }

        public int ItemCount
        {
            get { return items.Count; }
        }

        protected void Awake()
        {
            if (dissableOnStart)
            {
                foreach (var item in items)
                {
                    item.gameObject.SetActive(false);
                }
            }
        }

        public void AddItem(InventoryItem item)
        {
            if (!items.Contains(item))
            {
                items.Add(item);
                item.gameObject.SetActive(false);
                item.OnAddedToInventory();

                onItemAddedEvent(item);
            }
        }

        public void RemoveItem(InventoryItem item)
        {
            if (items.Contains(item))
            {
                items.Remove(item);
                item.OnRemovedFromInventory();

                // The item is still inactive when its hook and the listeners run; it is shown only
                // afterwards.
                onItemRemovedEvent(item);
                item.gameObject.SetActive(true);
            }
        }

        public bool ContainsItem(InventoryItem item)
        {
            return items.Contains(item);
        }
    }
}
