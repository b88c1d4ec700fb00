using UnityEngine;
using System;

namespace Utils
{
    /// <summary>
    /// Attribute used to auto generate a dropdown list from all the animations of an AnimationController on a selected game object.
    /// </summary>
    public class AnimationKeyAttribute : PropertyAttribute
    {

    }
}
