// Stand-in for UnityEngine's AudioClip, AudioSource and AudioListener (Unity engine is not on this machine): nothing heard, each clip that starts prints "sound: NAME".
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        // Length from the WAV header: the data chunk's size over the bytes per second.
        internal static AudioClip FromWav(string file)
        {
            AudioClip clip = new AudioClip();
            using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
            {
                r.ReadBytes(12);
                int byteRate = 0;
                while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
                {
                    string id = Encoding.ASCII.GetString(r.ReadBytes(4));
                    int size = r.ReadInt32();
                    long next = r.BaseStream.Position + size + (size & 1);
                    if (id == "fmt ")
                    {
                        r.ReadBytes(8);
                        byteRate = r.ReadInt32();
                    }
                    else if (id == "data" && byteRate > 0)
                    {
                        clip.length = (float)size / byteRate;
                    }
                    r.BaseStream.Position = next;
                }
            }
            return clip;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool playOnAwake = true;
        bool playing;
        float played;
        int startFrame;

        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            if (clip == null)
            {
                return;
            }
            playing = true;
            played = 0f;
            startFrame = EngineHost.frameCount;
            EngineHost.Print("sound: " + clip.name);
        }

        public void Stop()
        {
            playing = false;
        }

        // Plays when enabled with playOnAwake; stops when disabled.
        internal override void Live(bool on)
        {
            if (on && playOnAwake)
            {
                Play();
            }
            else if (!on)
            {
                Stop();
            }
        }

        internal override void Cloned()
        {
            playing = false;
        }

        // The clip runs on from the frame after it started, held by AudioListener.pause; a clip that is not looped stops at its end.
        internal void Step(float dt)
        {
            if (!isPlaying || AudioListener.pause || EngineHost.frameCount <= startFrame)
            {
                return;
            }
            played += dt;
            if (!loop && played >= clip.length)
            {
                playing = false;
            }
        }
    }

    public sealed class AudioListener : Behaviour
    {
        static bool paused;

        /// <summary>Pauses every source; the stand-in prints each change, as it prints each clip.</summary>
        public static bool pause
        {
            get { return paused; }
            set
            {
                if (paused != value)
                    EngineHost.Print(value ? "audio: paused" : "audio: resumed");
                paused = value;
            }
        }
    }
}
