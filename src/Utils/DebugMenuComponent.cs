/*
 * Base for debug-menu tabs: optional one-time setup in OnCreate, then Draw into a given rectangle
 * on each GUI pass.
 */
using UnityEngine;

namespace Utils
{
    public abstract class DebugMenuComponent : MonoBehaviour
    {
        public virtual void OnCreate()
        {
        }

        public abstract void Draw(Rect context);
    }
}
