// Stand-in for the game engine's Camera: main camera lookup and screen/world conversion for a camera
// looking along +z (orthographic or perspective) over the whole screen.
using System;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        /// <summary>
        /// Here the aspect is read-only and always follows the screen; in Unity it can also be set,
        /// and a set value holds until ResetAspect is called.
        /// </summary>
        public float aspect { get { return Screen.width / (float)Screen.height; } }

        public static Camera main {
            get {
                foreach (GameObject go in EnginePlayer.s_GameObjects) {
                    if (!Alive(go) || go.isAsset || !go.activeInHierarchy || go.tag != "MainCamera") continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        float HalfHeight(float distance) { return orthographic ? orthographicSize : distance * (float)Math.Tan(fieldOfView * Math.PI / 360.0); }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            float h = HalfHeight(position.z);
            return new Vector3(eye.x + (position.x / Screen.width * 2 - 1) * h * aspect,
                eye.y + (position.y / Screen.height * 2 - 1) * h, eye.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            float d = position.z - eye.z, h = HalfHeight(d);
            return h == 0 ? new Vector3(Screen.width / 2f, Screen.height / 2f, d)
                : new Vector3(((position.x - eye.x) / (h * aspect) + 1) / 2 * Screen.width, ((position.y - eye.y) / h + 1) / 2 * Screen.height, d);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(near, ScreenToWorldPoint(new Vector3(position.x, position.y, farClipPlane)) - near);
        }
    }
}
