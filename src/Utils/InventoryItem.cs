/*
 * Base for the items Inventory holds; both hooks do nothing by default.
 */
using UnityEngine;

namespace Utils
{
    public abstract class InventoryItem : MonoBehaviour
    {
        public virtual void OnAddedToInventory() {}

        public virtual void OnRemovedFromInventory() {}
    }
}
