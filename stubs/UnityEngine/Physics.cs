// Stand-in of Unity's engine: physics (ray casts against axis-aligned box colliders)
// and the animator, which keeps its parameters and plays no animation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Nothing moves it here: there is no gravity and no forces, unlike Unity's Rigidbody.
    /// </summary>
    public class Rigidbody : Component
    {
    }

    public class FixedJoint : Component
    {
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>
        /// This does nothing here. In Unity it makes the physics engine ignore contacts between the
        /// two layers.
        /// </summary>
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
        }

        // The nearest enabled box that the ray enters; a box holding the origin is not counted.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            float[] from = { origin.x, origin.y, origin.z };
            float[] along = { direction.normalized.x, direction.normalized.y, direction.normalized.z };
            foreach (BoxCollider box in Engine.All().SelectMany(obj => obj.components.OfType<BoxCollider>()).Where(box => box.enabled))
            {
                Vector3 middle = box.transform.position + box.center;
                float[] low = { middle.x - box.size.x / 2, middle.y - box.size.y / 2, middle.z - box.size.z / 2 };
                float[] high = { middle.x + box.size.x / 2, middle.y + box.size.y / 2, middle.z + box.size.z / 2 };
                float enter = 0, leave = float.MaxValue;
                for (int axis = 0; axis < 3; axis++)
                {
                    float t1 = (low[axis] - from[axis]) / along[axis], t2 = (high[axis] - from[axis]) / along[axis];
                    if (along[axis] == 0 && (from[axis] < low[axis] || from[axis] > high[axis])) enter = float.MaxValue;
                    if (along[axis] != 0)
                    {
                        enter = Math.Max(enter, Math.Min(t1, t2));
                        leave = Math.Min(leave, Math.Max(t1, t2));
                    }
                }
                if (enter > 0 && enter <= leave && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo.transform = box.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is ignored here, whereas Unity's AddComponent also adds the required
        /// component.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
        internal Dictionary<string, object> ik = new Dictionary<string, object>();

        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetLookAtWeight(float weight) => ik["LookAtWeight"] = weight;
        public void SetLookAtPosition(Vector3 lookAtPosition) => ik["LookAtPosition"] = lookAtPosition;
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) => ik[goal + "Weight"] = value;
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => ik[goal + "Position"] = goalPosition;

        internal override Component Clone()
        {
            Animator clone = (Animator)base.Clone();
            clone.parameters = new Dictionary<string, object>(parameters);
            clone.ik = new Dictionary<string, object>();
            return clone;
        }
    }
}
