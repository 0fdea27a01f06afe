// Stand-in for the game engine's physics: colliders as state, and a Raycast that hits nothing
// (the stand-in has no physics scene).
namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public struct Ray
    {
        Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; m_Direction = direction.normalized; }

        public Vector3 origin { get; set; }
        public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
    }

    public struct LayerMask
    {
        int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
    }

    public sealed class Physics
    {
        /// <summary>
        /// This stub's hitInfo always comes back as an empty RaycastHit with a null collider,
        /// whatever the ray, distance or mask, unlike Unity, which tests the ray against the
        /// scene's colliders.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = -5)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }
}
