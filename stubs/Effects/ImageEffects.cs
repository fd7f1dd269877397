// Stand-in for the camera image effects of Unity's Standard Assets (MotionBlur), SMAA (Smaa.SMAA) and
// SSAO Pro (SSAOPro). They draw nothing here; they keep their enabled state and settings.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class MotionBlur : MonoBehaviour
    {
        public float blurAmount;
    }
}

namespace Smaa
{
    public class SMAA : MonoBehaviour
    {
    }
}

public class SSAOPro : MonoBehaviour
{
}
