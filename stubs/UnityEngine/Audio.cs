// Stand-in for Unity's UnityEngine.Audio: the mixer types, which keep their values (no sound).
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { floats[name] = value; return true; }
        public bool GetFloat(string name, out float value) => floats.TryGetValue(name, out value);
    }

    public class AudioMixerGroup : Object { }
}
