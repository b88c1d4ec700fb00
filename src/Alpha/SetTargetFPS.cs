/*
 * Applies the inspector-set frame rate to Application.targetFrameRate once, when this component
 * awakes.
 */
using UnityEngine;

namespace Alpha
{
    public class SetTargetFPS : MonoBehaviour
    {
        [SerializeField] private int targetFrameRate;

        protected void Awake()
        {
            Application.targetFrameRate = targetFrameRate;
        }
    }
}
