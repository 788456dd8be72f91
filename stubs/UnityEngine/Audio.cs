// Stand-in for the Unity engine's audio (AudioClip, AudioSource): no sound is made; PlayOneShot
// prints which clip played where.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            Console.WriteLine(gameObject.name + " plays sound " + clip.name);
        }
    }
}
