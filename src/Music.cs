/*
 * Loops part of the attached AudioSource: reaching sample loopEnd jumps back to loopStart, and
 * playback restarts if the source had stopped there.
 */
using UnityEngine;

public class Music : MonoBehaviour {

    public int loopStart;
    public int loopEnd;

    private bool looping = false;
   

    public void Update ()
    {
       if (audio.timeSamples >= loopEnd)
        {
            audio.timeSamples = loopStart;
            looping = true;
        }

       if (looping && !audio.isPlaying)
        {
            audio.Play();
            looping = false;
        }else if (audio.timeSamples > loopStart)
        {
            looping = false;
        }
    }
}
