// Stand-in for UnityEngine's Camera and Light. Nothing is rendered; the camera keeps its settings and projects
// screen points into the world with a real perspective projection over its part of the screen (Screen.width and
// Screen.height), and a light keeps its colour and intensity.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;

        // Normalised viewport rectangle on the screen.
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public int pixelWidth { get { return (int)(Screen.width * rect.width); } }

        // The first enabled camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.enabled && c.gameObject.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        // A screen point (pixels, origin bottom left) to a ray from the near plane through that point.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float px = Screen.width * rect.x, py = Screen.height * rect.y;
            float w = Screen.width * rect.width, h = Screen.height * rect.height;
            float ndcX = (position.x - px) / w * 2f - 1f;
            float ndcY = (position.y - py) / h * 2f - 1f;
            float tanHalf = (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 local = new Vector3(ndcX * tanHalf * (w / h), ndcY * tanHalf, 1f);
            Quaternion rotation = transform.rotation;
            Vector3 origin = transform.position + rotation * (local * nearClipPlane);
            return new Ray(origin, rotation * local);
        }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }
}
