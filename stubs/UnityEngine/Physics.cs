// Stand-in for the Unity engine's physics (Collider, RaycastHit, Physics): colliders are boxes
// aligned with the world axes round transform.position, sized by the scene.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal float[] Min()
        {
            Vector3 p = transform.position;
            return new[] { p.x - size.x / 2, p.y - size.y / 2, p.z - size.z / 2 };
        }

        internal float[] Max()
        {
            Vector3 p = transform.position;
            return new[] { p.x + size.x / 2, p.y + size.y / 2, p.z + size.z / 2 };
        }

        internal bool Overlaps(Collider other)
        {
            float[] min = Min(), max = Max(), otherMin = other.Min(), otherMax = other.Max();
            for (int axis = 0; axis < 3; axis++)
            {
                if (min[axis] >= otherMax[axis] || otherMin[axis] >= max[axis])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// How far along the unit direction the ray from origin enters this box, or -1 if it
        /// misses, or starts inside.
        /// </summary>
        internal float Entry(float[] origin, float[] direction)
        {
            float[] min = Min(), max = Max();
            float near = 0, far = float.MaxValue;
            bool inside = true;
            for (int axis = 0; axis < 3; axis++)
            {
                inside &= origin[axis] >= min[axis] && origin[axis] <= max[axis];
                if (Math.Abs(direction[axis]) < 1e-6f)
                {
                    if (origin[axis] < min[axis] || origin[axis] > max[axis])
                    {
                        return -1;
                    }
                    continue;
                }
                float t1 = (min[axis] - origin[axis]) / direction[axis];
                float t2 = (max[axis] - origin[axis]) / direction[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return inside || near > far ? -1 : near;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>
        /// Finds the nearest collider, trigger or not, that the ray enters within maxDistance. A
        /// collider that holds the ray's start is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            float[] start = { origin.x, origin.y, origin.z };
            float[] unit = { direction.x / length, direction.y / length, direction.z / length };
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (Collider collider in Engine.Live<Collider>())
            {
                float distance = collider.Entry(start, unit);
                if (distance >= 0 && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
