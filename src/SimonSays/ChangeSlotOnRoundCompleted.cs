using UnityEngine;
using Utils;

namespace SimonSays
{
    /// <summary>
    /// Shows the item by setting slot to attachment when an item is to be shown, while enabled.
    /// </summary>
    public class ChangeSlotOnRoundCompleted : MonoBehaviour
    {
        [SerializeField]
        private SlotsChanger slotsChanger;
        [SerializeField]
        private string slot;
        [SerializeField]
        private string attachment;

        private void OnEnable()
        {
            GlobalEvents.AddListener<OnShowItemEvent>(OnShowItemEventHandler);
        }

        private void OnDisable()
        {
            GlobalEvents.RemoveListener<OnShowItemEvent>(OnShowItemEventHandler);
        }

        public void OnShowItemEventHandler(OnShowItemEvent evt = null)
        {
            slotsChanger.ActivateSlot(slot, attachment, this);
        }
    }
}
