// Stand-in for UnityEngine.Audio's AudioMixer and AudioMixerGroup: a mixer keeps its exposed float parameters by
// name (nothing is mixed); a group is a plain object.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        // False (and 0) for a parameter that was never set.
        public bool GetFloat(string name, out float value)
        {
            return parameters.TryGetValue(name, out value);
        }
    }

    public class AudioMixerGroup : Object
    {
    }
}
