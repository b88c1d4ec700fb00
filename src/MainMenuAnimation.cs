/*
 * Cycles a SpriteRenderer through one of two sprite lists on a repeating timer, with completeAnim
 * used when the complete flag is set and incompleteAnim otherwise. ChangeAnimation switches lists
 * and restarts the cycle from the first sprite.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainMenuAnimation : MonoBehaviour 
{

    [SerializeField]
    private SpriteRenderer spriteRenderer;

    private bool complete;

    [SerializeField]
    private List<Sprite> incompleteAnim = new List<Sprite>();

    [SerializeField]
    private List<Sprite> completeAnim = new List<Sprite>();

    [SerializeField]
    private float timeBetweenSprites = 0.5f;
    private int curSprite = 0;

    [SerializeField]
    private bool randomStart = true;

    void Start ()
    {
        float secDelay = 0.0f;
        if (randomStart)
        {
            // Random.Range with int arguments returns 1 to 4, so after dividing by 10 the start is
            // delayed by 0.1 to 0.4 seconds.
            secDelay = Random.Range(1, 5);
            secDelay /= 10f;
        }
        Invoke("NextSprite", secDelay);
        InvokeRepeating("NextSprite", secDelay, timeBetweenSprites);
        
    }

    public void ChangeAnimation(bool isCompleted)
    {
        complete = isCompleted;
        CancelInvoke("NextSprite");
        // The index is reset because the two lists can differ in length, and an index valid in one
        // could be out of range in the other.
        curSprite = 0;
        InvokeRepeating("NextSprite", 0, timeBetweenSprites);
    }

    private void NextSprite()
    {
        if (complete)
        {
            spriteRenderer.sprite = completeAnim[curSprite];
            // Wraps the index, so with three sprites the shown order is 0, 1, 2, 0, and so on.
            if (curSprite < completeAnim.Count - 1)
            {
                curSprite++;
            }
            else
            {
                curSprite = 0;
            }
        }
        else
        {
            spriteRenderer.sprite = incompleteAnim[curSprite];
            if (curSprite < incompleteAnim.Count - 1)
            {
                curSprite++;
            }
            else
            {
                curSprite = 0;
            }
        }
    }
}
