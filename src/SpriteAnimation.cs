/*
 * Cycles a renderer through a sprite array with InvokeRepeating, starting on enable when
 * playOnAwake is set. Play records the number of passes, or -1 when looping, and resets the pass
 * count but not the frame index. Whether a finished run stops depends on the serialized looping
 * field.
 */
using UnityEngine;

public class SpriteAnimation : MonoBehaviour
{

	[SerializeField]
	SpriteRenderer spriteRenderer;
	[SerializeField]
	Sprite[] sprites;

	[SerializeField]
	float timeBetweenSprites;

	[SerializeField]
	bool DisableThisOnComplete, DisablegameobjectOnComplete;

	[SerializeField]
	bool looping;
	[SerializeField]
	bool playOnAwake = true;
	int currentSprite;

	[SerializeField]
	int timesToPlay =1;
	int currentAnimationsPlayedCount;

	void Reset ()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	void OnEnable ()
	{
		if(playOnAwake)
		{
			Play(timesToPlay,looping);
		}
	}


	public void Play(int timesToPlay = 1, bool isLooping = false)
	{
		
		if(!isLooping)
		{
			this.timesToPlay = timesToPlay;
		}else
		{
			this.timesToPlay = -1;
		}
		currentAnimationsPlayedCount =0;
		// Cancelled first so a Play while playing keeps a single repeating invoke.
		CancelInvoke("ChangeSprite");
		InvokeRepeating("ChangeSprite",0f,timeBetweenSprites);
	}

	public void OnDisable ()
	{
		CancelInvoke("ChangeSprite");
	}

	void ChangeSprite()
	{
		// The index advances before a sprite is shown, so a fresh run shows sprites[1] first. With
		// 4 sprites and timesToPlay 1, the calls show indexes 1, 2 and 3, and the fourth call
		// completes the pass and stops, leaving sprites[3] on screen.
		currentSprite++;
		if(currentSprite >= sprites.Length)
		{
			currentAnimationsPlayedCount++;

			if(!looping)
			{
				if(DisablegameobjectOnComplete)
				{
					if(timesToPlay == currentAnimationsPlayedCount)
					{
						currentSprite = 0;
						gameObject.SetActive(false);
						OnDisable();
						return;
					}
				}

				if(DisableThisOnComplete)
				{
					if(timesToPlay == currentAnimationsPlayedCount)
					{
						currentSprite = 0;
						enabled = false;
						OnDisable();
						return;
					}
				}

			}

			currentSprite = 0;
			if(!looping && timesToPlay == currentAnimationsPlayedCount )
			{
				OnDisable();
			}else
			{
				spriteRenderer.sprite = sprites[currentSprite];
			}
		}else
		{
			spriteRenderer.sprite = sprites[currentSprite];
		}

	}
}
