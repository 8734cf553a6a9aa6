/*
 * Animates a sprite sheet by moving the material's texture offset across a grid of colCount by
 * rowCount cells. Each AnimationData names an animation and gives its first row and column, its
 * cell count, and either a fixed fps or, with fps 0, one duration per cell. PlayAnimation switches
 * at once or, with wait, queues. Update advances at most one cell per call on Time.time. At each
 * wrap back to cell 0 it counts down loops, then starts the queued animation or stops on the last
 * cell; a loop count of -1 repeats until another animation is queued or played.
 */
using UnityEngine;

[System.Serializable]
public class AnimationData {
    public string animName = "Animation";
    public int rowNumber = 0;
    public int colNumber = 0;
    public int totalCells = 4;
    public int fps = 10;
    [HideInInspector]
    public Vector2 offset = new Vector2(0, 0);
    public float[] frameTimings = new float[0];
}

[System.Serializable]
public class AnimationManager2D : MonoBehaviour {
    public int defaultAnim = 0;
    public int colCount = 4;
    public int rowCount = 4;
    public bool animating = true;
    public AnimationData[] animations = new AnimationData[1];

    private float lastFrameTime = 0;

    public int currFrame = 0;
    public int queuedAnimation = -1;
    public int currAnimationCycles = -1;
    public int currAnimation;

    public void Start() {
        PlayAnimation(defaultAnim);
    }

    public void Update () {
        if(!animating) 
            return;
            
        // With fps 0 the cell time is read from frameTimings[currFrame], so fewer timings than
        // cells would read past the array; this check fails early and names the object.
        if (animations[currAnimation].fps == 0) {
            if (animations[currAnimation].totalCells > animations[currAnimation].frameTimings.Length)
                throw new System.Exception("Error in AnimationManager2D: using frameTimings, and totalCells > frameTimings length! @ " + name);
        }
         
        int oldFrame = currFrame;
         
        float frameTime;
        if (animations[currAnimation].fps != 0)
            frameTime = 1.0f / animations[currAnimation].fps;
        else
            frameTime = animations[currAnimation].frameTimings[currFrame];
            
        // lastFrameTime is reset to Time.time rather than advanced by frameTime, so time left over
        // in a long frame is dropped and at most one cell passes per Update; at 10 fps a cell
        // lasts at least 0.1 s.
        if (Time.time >= lastFrameTime + frameTime) {
            currFrame = ((currFrame + 1) % animations[currAnimation].totalCells);
            lastFrameTime = Time.time;
        }
        
        // A wrap to cell 0 ends one pass. With loopTimes 2 the count goes 2, 1, 0 over the first
        // two wraps and the third wrap stops or switches, so the animation plays three times; with
        // 0 it plays once; with -1 it repeats, and only a queued animation ends it at a wrap.
        if (oldFrame != currFrame && currFrame == 0) {
            if (currAnimationCycles > 0)
                currAnimationCycles--;
            else if (currAnimationCycles != -1 || queuedAnimation != -1) {
                if (queuedAnimation != -1) {
                    PlayAnimation(queuedAnimation);
                    currFrame = 0;
                    queuedAnimation = -1;
                } else {
                    // Stopping leaves the last cell, not cell 0, on screen; the offset below is
                    // still written during this call.
                    currFrame = animations[currAnimation].totalCells - 1;
                    animating = false;
                }
            }
        }
        
        Vector2 size = new Vector2 (1.0f/colCount, 1.0f/rowCount);
        
        // Cells are counted along a row and run on into the next row: with colCount 4, colNumber 1
        // and currFrame 5, index 6 gives column 2 of the next row down.
        int uIndex = (currFrame + animations[currAnimation].colNumber) % colCount;
        int vIndex = (currFrame + animations[currAnimation].colNumber) / colCount;
        
        // V counts up from the bottom of the texture while rows count down from the top, hence 1 -
        // size.y - row * size.y: with rowCount 4, row 1 gives 0.5 and row 0 gives 0.75.
        animations[currAnimation].offset = new Vector2 (uIndex * size.x, 
        1.0f - size.y - (vIndex + animations[currAnimation].rowNumber) * size.y);
        
        renderer.material.SetTextureOffset ("_MainTex", animations[currAnimation].offset);
        renderer.material.SetTextureScale ("_MainTex", size);
    }

    public int GetLength() {
        return animations.Length;
    }

    public string GetCurrentAnimationName() {
        return animations[currAnimation].animName;
    }

    /// <summary>
    /// object.Equals matches only a string with the same characters, case-sensitively; the first
    /// match wins and -1 means none.
    /// </summary>
    public int GetAnimationByName(object anim) {
        for(int i = 0; i < animations.Length; i++) {
            if(object.Equals(animations[i].animName, anim)) {
                return i;
            }
        }

        return -1;
    }

    public void QueueAnimation(string anim) {
        int intAnim = GetAnimationByName(anim);

        if(intAnim != -1) {
            QueueAnimation(intAnim);
        } else {
            throw new System.Exception("Animation " + anim + " not found in " + name);
        }
    }

    /// <summary>
    /// An index of -1 or past the end is ignored without error, whereas PlayAnimation throws for an
    /// index past the end.
    /// </summary>
    public void QueueAnimation(int anim) {
        if(anim != -1 && anim < animations.Length) {
            queuedAnimation = anim;
        }
    }

    public void PlayAnimation(string anim) {
        PlayAnimation(anim, false);
    }

    public void PlayAnimation(string anim, bool wait) {
        PlayAnimation(anim, wait, -1);
    }

    public void PlayAnimation(string anim, bool wait, int loopTimes) {
        int intAnim = GetAnimationByName(anim);

        if(intAnim != -1) {
            PlayAnimation(intAnim, wait, loopTimes);
        } else {
            throw new System.Exception("Animation " + anim + " not found in " + name);
        }
    }

    public void PlayAnimation(int anim) {
        PlayAnimation(anim, false);
    }

    public void PlayAnimation(int anim, bool wait) {
        PlayAnimation(anim, wait, -1);
    }

    /// <summary>
    /// With wait the animation is only queued and loopTimes is dropped. It starts at a later wrap
    /// where the current count is 0 or -1, through PlayAnimation(int), so it then loops with -1.
    /// </summary>
    public void PlayAnimation(int anim, bool wait, int loopTimes) {
        if(anim > animations.Length - 1) {
            throw new System.Exception("Animation " + anim + "does not exist!");
        }

        if(wait) {
        	QueueAnimation(anim);
        } else {
            currAnimation = anim;
            // Restarting the clock here gives cell 0 a full frame time before the first advance.
            lastFrameTime = Time.time;
            currFrame = 0;
            animating = true;
            queuedAnimation = -1;
            currAnimationCycles = loopTimes;
        }
    }

    public bool IsAnimating(string anim) {
        if(animating && GetCurrentAnimationName() == anim)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Update returns early while not animating, so the texture offset is not rewritten and the
    /// cell last shown stays on screen even though currFrame is back at 0.
    /// </summary>
    public void StopAnimation() {
        animating = false;
        queuedAnimation = -1;
        currFrame = 0;
    }
}
