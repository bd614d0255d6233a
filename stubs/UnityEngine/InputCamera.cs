// Stand-in for Unity's input, screen, camera and physics (UnityEngine: Input, Touch, KeyCode, Screen,
// Camera, Physics, Collider, BoxCollider, BoxCollider2D). The phone's screen and touch panel are not
// rebuilt: the host sets the screen and feeds input; raycasts test the scene's box colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<int> buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static readonly List<Touch> touches = new List<Touch>();

        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);
        public static bool GetMouseButtonUp(int button) => buttonsUp.Contains(button);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        // The host's side: each press and release holds for the next frame.
        public static void PressMouse(Vector3 position) { mousePosition = position; buttonsDown.Add(0); }
        public static void ReleaseMouse(Vector3 position) { mousePosition = position; buttonsUp.Add(0); }
        public static void PressKey(KeyCode key) => keysDown.Add(key);
        public static void ReleaseKey(KeyCode key) => keysUp.Add(key);

        /// <summary>Holds a finger at each position; none lifts them. The first finger is also mouse button 0.</summary>
        public static void SetTouches(params Vector2[] positions)
        {
            for (int i = 0; i < Math.Max(positions.Length, touches.Count); i++)
            {
                if (i >= positions.Length) { var t = touches[i]; t.phase = TouchPhase.Ended; touches[i] = t; continue; }
                if (i >= touches.Count) touches.Add(new Touch { fingerId = i, position = positions[i], phase = TouchPhase.Began });
                else touches[i] = new Touch { fingerId = i, position = positions[i], phase = TouchPhase.Moved };
            }
            if (positions.Length > 0 && touches[0].phase == TouchPhase.Began) PressMouse(positions[0]);
            else if (positions.Length > 0) mousePosition = positions[0];
            else if (touches.Count > 0) ReleaseMouse(mousePosition);
        }

        internal static void EndFrame()
        {
            buttonsDown.Clear(); buttonsUp.Clear(); keysDown.Clear(); keysUp.Clear();
            touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < touches.Count; i++) { var t = touches[i]; t.phase = TouchPhase.Stationary; touches[i] = t; }
        }

        internal static void Clear()
        {
            EndFrame();
            touches.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public struct Resolution { public int width, height; }

    public static class Screen
    {
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
        public static float dpi { get; set; }
        public static Resolution currentResolution => new Resolution { width = width, height = height };
    }

    /// <summary>An orthographic camera looking along +z.</summary>
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5;
        public float nearClipPlane = 0.3f;

        public static Camera main => Engine.Objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>
        /// Only the camera's position is used, and its rotation and the orthographic flag are
        /// ignored, so a perspective camera maps points as an orthographic one would, unlike Unity.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            var p = transform.position;
            return new Vector3(p.x + (v.x * 2 - 1) * orthographicSize * aspect, p.y + (v.y * 2 - 1) * orthographicSize, p.z + v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var p = transform.position;
            return new Vector3(((w.x - p.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width,
                ((w.y - p.y) / orthographicSize + 1) / 2 * Screen.height, w.z - p.z);
        }

        /// <summary>
        /// The ray always points along world +z from the near plane, whatever the camera's rotation
        /// or projection, unlike Unity, which aims it along the camera's view.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 s) => new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane)), Vector3.forward);
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
        {
            var all = RaycastAll(ray, maxDistance);
            hit = all.FirstOrDefault();
            return all.Length > 0;
        }

        /// <summary>
        /// Only enabled BoxColliders are tested, with no layer mask, and hits come sorted nearest
        /// first, while Unity tests every 3D collider type and gives RaycastAll hits in no set
        /// order.
        /// </summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity) =>
            Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>())
                .Where(c => c.enabled).Select(c => (c, d: c.Intersect(ray))).Where(x => x.d >= 0 && x.d <= maxDistance)
                .OrderBy(x => x.d).Select(x => new RaycastHit { collider = x.c, distance = x.d, point = ray.origin + ray.direction * x.d }).ToArray();
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>The distance along the ray to the box in world space, or -1.</summary>
        internal float Intersect(Ray ray)
        {
            var o = transform.InverseTransformPoint(ray.origin);
            var d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, lo = { center.x - size.x / 2, center.y - size.y / 2, center.z - size.z / 2 },
                hi = { center.x + size.x / 2, center.y + size.y / 2, center.z + size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dd[i]) < 1e-9f) { if (oo[i] < lo[i] || oo[i] > hi[i]) return -1; continue; }
                float t1 = (lo[i] - oo[i]) / dd[i], t2 = (hi[i] - oo[i]) / dd[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            return tmin <= tmax && tmin >= 0 ? tmin : -1;
        }
    }

    public class Collider2D : Behaviour
    {
        /// <summary>
        /// Every 2D collider other than BoxCollider2D reports no overlap here, unlike Unity, which
        /// tests the collider's own shape.
        /// </summary>
        public virtual bool OverlapPoint(Vector2 point) => false;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        public Vector2 center { get => offset; set => offset = value; }

        public override bool OverlapPoint(Vector2 point)
        {
            if (!enabled || !gameObject.activeInHierarchy) return false;
            var p = transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z));
            return Math.Abs(p.x - offset.x) <= size.x / 2 && Math.Abs(p.y - offset.y) <= size.y / 2;
        }
    }
}
