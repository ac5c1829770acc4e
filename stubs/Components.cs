// Stand-in for the engine's built-in components (Transform, RectTransform, renderers, Animator,
// AudioSource, 2D colliders and bodies, Physics2D) and assets (Sprite, AudioClip, controllers).
// They keep the values scripts set; no physics, rendering, animation clips or sound output.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        [System.NonSerialized] Transform parentTransform;
        [System.NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPositionValue, localScaleValue = Vector3.one;
        Quaternion localRotationValue = Quaternion.identity;

        public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
        public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
        public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value; } }
        public Vector3 localEulerAngles { get { return localRotationValue.eulerAngles; } set { localRotationValue = Quaternion.Euler(value); } }
        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform root { get { return (object)parentTransform == null ? this : parentTransform.root; } }

        public Vector3 lossyScale
        {
            get { return (object)parentTransform == null ? localScaleValue : Vector3.Scale(parentTransform.lossyScale, localScaleValue); }
        }

        public Quaternion rotation
        {
            get { return (object)parentTransform == null ? localRotationValue : parentTransform.rotation * localRotationValue; }
            set { localRotationValue = (object)parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 position
        {
            get { return (object)parentTransform == null ? localPositionValue : parentTransform.TransformPoint(localPositionValue); }
            set { localPositionValue = (object)parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, local = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position, worldScale = lossyScale;
            Quaternion worldRotation = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            Attach(newParent);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 p = (object)newParent == null ? Vector3.one : newParent.lossyScale;
                localScale = new Vector3(p.x == 0 ? 0 : worldScale.x / p.x, p.y == 0 ? 0 : worldScale.y / p.y, p.z == 0 ? 0 : worldScale.z / p.z);
            }
            if (wasActive && !gameObject.activeInHierarchy) Host.Disable(gameObject);
            else if (!wasActive && gameObject.activeInHierarchy) Host.WakeIfLive(gameObject, true);
        }

        internal void Attach(Transform newParent)
        {
            if ((object)parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if ((object)newParent != null) newParent.children.Add(this);
        }

        public Transform GetChild(int index) { return children[index]; }

        public void SetSiblingIndex(int index)
        {
            if ((object)parentTransform == null) return;
            List<Transform> siblings = parentTransform.children;
            siblings.Remove(this);
            siblings.Insert(System.Math.Min(System.Math.Max(index, 0), siblings.Count), this);
        }
    }

    /// <summary>
    /// RectTransform.rect here always starts at 0,0 with sizeDelta as its size, ignoring anchors
    /// and pivot, unlike Unity, where the rect's position is offset by the pivot.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta, offsetMin, offsetMax;
        public Rect rect { get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); } }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }
    public class AnimationCurve { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        /// <summary>A blank sprite a unit wide at the object's place and scale.</summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TrailRenderer : Renderer { }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    /// <summary>Keeps its parameters, speed and controller; no clips play.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }
    }

    /// <summary>Keeps clip, volume and mute, and counts its plays.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;
        public int plays;

        public void Play() { plays++; }
    }

    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    /// <summary>Keeps velocity and isKinematic; AddForce adds to the velocity. Nothing moves it.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;

        /// <summary>
        /// AddForce here adds the force straight to the velocity at once, ignoring mass and the
        /// physics step, unlike Unity, whose default force mode applies it over the step and
        /// divides by mass.
        /// </summary>
        public void AddForce(Vector2 force) { velocity = velocity + force; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics2D
    {
        /// <summary>With a zero direction, a point test against the active circle colliders on the mask's layers.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            // The direction and distance are never read here, so any call is only a point test at
            // origin against circle colliders, unlike Unity, which casts along direction up to
            // distance. Colliders of other shapes are never hit here.
            foreach (GameObject go in Host.objects.ToArray())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (CircleCollider2D c in go.components.OfType<CircleCollider2D>())
                    if (c.enabled && !c.destroyed && ((Vector3)(origin - (Vector2)go.transform.position)).magnitude <= c.radius)
                        return new RaycastHit2D { collider = c };
            }
            return new RaycastHit2D();
        }
    }
}
