// Stand-in for the Colorful image-effects pack: the camera effects the game turns on and tunes. They
// draw nothing here; they keep their enabled state and settings.
using UnityEngine;

namespace Colorful
{
    public class RadialBlur : MonoBehaviour
    {
        public float Strength;
        public float Sharpness;
        public float Darkness;
    }

    public class GaussianBlur : MonoBehaviour
    {
        public float Amount;
    }
}
