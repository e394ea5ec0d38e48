/*
 * On start, flips the sprite on this GameObject along X and Y; each axis always flips, never
 * flips, or flips by a coin toss.
 */
using UnityEngine;

public class tk2dRandomFlip : MonoBehaviour
{
    public enum FlipType
    {
        flip,
        noflip,
        random
    }

    public tk2dSprite sprite;
    public FlipType flipX = FlipType.random;
    public FlipType flipY = FlipType.noflip;

    private bool flipChecked = false;

    void Start()
    {
        // Replaces any sprite set in the Inspector with the one on this GameObject.
        sprite = GetComponent<tk2dSprite>();

        // Keeps a repeated Start call from flipping again.
        if (flipChecked)
            return;
        flipChecked = true;

        switch (flipX)
        {
            case FlipType.flip:
                sprite.FlipX();
                break;
            case FlipType.random:
                // Integer Range excludes its upper bound, so this yields 1 or 2, a 50% chance.
                if (Random.Range(1,3) == 1)
                {
                    sprite.FlipX();
                }
                break;
        }

        switch (flipY)
        {
            case FlipType.flip:
                sprite.FlipY();
                break;
            case FlipType.random:
                if (Random.Range(1, 3) == 1)
                {
                    sprite.FlipY();
                }
                break;
        }
    }
}
