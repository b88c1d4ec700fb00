/*
 * When the owning entry's animation starts, sets one configured object active or inactive
 * according to enabledBool.
 */
using UnityEngine;
using Utils;

public class ActivateOnStart : AnimationComponent
{
    [SerializeField]
    private GameObject objectToActivate;

    [SerializeField]
    private bool enabledBool = true;

    public override void OnStart(AnimationController animationController, IEventDispatcher eventDispatcher)
    {
        objectToActivate.SetActive(enabledBool);
    }
}
