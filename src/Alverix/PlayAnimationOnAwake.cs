/*
 * Plays a stored animation key on a referenced AnimationController each time this object is
 * enabled, and again right away whenever setKey replaces the key.
 */
using UnityEngine;

namespace Alverix
{
    public class PlayAnimationOnAwake : MonoBehaviour
    {
        [SerializeField]
        private Utils.AnimationController controller;

        [SerializeField]
        private string key;

        /// <summary>
        /// When the component is reset in the editor, it takes the controller from this same
        /// object.
        /// </summary>
        private void Reset()
        {
            controller = GetComponent<Utils.AnimationController>();
        }

        protected void OnEnable()
        {
            controller.Play(key);
        }

        public void setKey(string newKey)
        {
            key = newKey;
            controller.Play(key);
        }
    }
}
