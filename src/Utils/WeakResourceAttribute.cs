/*
 * Tags a serialized field with a base Type, stored in BaseType for whatever reads the attribute.
 */
using UnityEngine;
using System;

namespace Utils
{
    public class WeakResourceAttribute : PropertyAttribute
    {
        public WeakResourceAttribute(Type baseType)
        {
            BaseType = baseType;
        }

        public Type BaseType { get; private set; }
    }
}
