// Stand-in for UnityEngine's Camera (Unity engine is not on this machine): an orthographic view at its transform, nothing drawn.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public RenderTexture targetTexture;

        // The first enabled camera on an active object whose tag is "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineHost.objects)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (go.tag == "MainCamera" && c != null && c.live)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        float pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        float pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        public float aspect { get { return pixelWidth / pixelHeight; } }

        // Screen pixels (0,0 bottom left) to the world; z is the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 local = new Vector3(
                (position.x / pixelWidth * 2f - 1f) * orthographicSize * aspect,
                (position.y / pixelHeight * 2f - 1f) * orthographicSize,
                position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(
                (local.x / (orthographicSize * aspect) + 1f) * 0.5f * pixelWidth,
                (local.y / orthographicSize + 1f) * 0.5f * pixelHeight,
                local.z);
        }

        public void Render()
        {
        }
    }
}
