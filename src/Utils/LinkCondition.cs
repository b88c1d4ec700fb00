/*
 * Base for conditions on a link: subclasses report IsValid and may override Create and Destroy,
 * which do nothing here.
 */
using UnityEngine;

namespace Utils
{
    public abstract class LinkCondition : ScriptableObject
    {
        public abstract bool IsValid
        {
            get;
        }

        public virtual void Create()
        {
        }

        public virtual void Destroy()
        {
        }
    }
}
