// Stand-in for the DOTween library: transform tweens (moves, rotations, paths, shake) run on scaled time
// by a behaviour of their own on an object kept across scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad }
    public enum RotateMode { Fast }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Full3D }

    public class Tween
    {
        internal Transform target;
        internal float duration, elapsed;
        internal Action begin;
        internal Action<float> apply;
        internal Func<float, Vector3> path;
        Ease ease = Ease.OutQuad;
        int loops = 1;
        Action complete;
        bool paused, ready;

        public Tween SetEase(Ease e) { ease = e; return this; }
        public Tween SetLoops(int count) { loops = count; return this; }
        public Tween OnComplete(Action action) { complete = action; return this; }
        public void Pause() => paused = true;
        public void Play() => paused = false;
        public void ForceInit() { if (!ready) { ready = true; begin(); } }
        // The point the moving object passes at that share of its path.
        public Vector3 PathGetPoint(float share) => path(share);

        internal bool Step(float dt)
        {
            if (!target) return false;
            if (paused) return true;
            ForceInit();
            elapsed += dt;
            if (elapsed >= duration && (loops < 0 || --loops > 0)) elapsed -= duration;
            float p = duration > 0 ? Math.Min(elapsed / duration, 1) : 1;
            apply(ease == Ease.Linear ? p : p * (2 - p));
            if (p < 1) return true;
            complete?.Invoke();
            return false;
        }
    }

    class TweenRunner : MonoBehaviour
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static GameObject holder;

        internal static Tween Add(Transform target, float duration, Action begin, Action<float> apply)
        {
            if (!holder)
            {
                holder = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(holder);
                holder.AddComponent<TweenRunner>();
            }
            var t = new Tween { target = target, duration = duration, begin = begin, apply = apply };
            tweens.Add(t);
            return t;
        }

        void Update()
        {
            foreach (var t in tweens.ToList())
                if (!t.Step(Time.deltaTime)) tweens.Remove(t);
        }
    }

    public static class ShortcutExtensions
    {
        static Tween Move(Transform t, float duration, Func<Vector3, Vector3> end)
        {
            Vector3 a = default, b = default;
            return TweenRunner.Add(t, duration, () => { a = t.position; b = end(a); }, p => t.position = a + (b - a) * p);
        }

        public static Tween DOMove(this Transform t, Vector3 endValue, float duration) => Move(t, duration, a => endValue);
        public static Tween DOMoveX(this Transform t, float endValue, float duration) => Move(t, duration, a => new Vector3(endValue, a.y, a.z));
        public static Tween DOMoveY(this Transform t, float endValue, float duration) => Move(t, duration, a => new Vector3(a.x, endValue, a.z));

        public static Tween DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            Vector3 a = default;
            return TweenRunner.Add(t, duration, () => a = t.localPosition, p => t.localPosition = a + (endValue - a) * p);
        }

        public static Tween DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode) =>
            t.DORotateQuaternion(Quaternion.Euler(endValue.x, endValue.y, endValue.z), duration);

        public static Tween DORotateQuaternion(this Transform t, Quaternion endValue, float duration)
        {
            Quaternion a = default;
            return TweenRunner.Add(t, duration, () => a = t.rotation, p => t.rotation = Quaternion.Slerp(a, endValue, p));
        }

        /// <summary>
        /// Vibrato, randomness and snapping are ignored: each step jumps to a fresh random offset
        /// within strength, shrinking toward zero when fadeOut is set, while DOTween shakes a
        /// number of times set by vibrato.
        /// </summary>
        public static Tween DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            Vector3 a = default;
            return TweenRunner.Add(t, duration, () => a = t.localPosition, p => t.localPosition = p >= 1 ? a
                : a + Vector3.Scale(strength, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * (fadeOut ? 1 - p : 1));
        }

        // The path starts where the object stands; it is walked at an even speed, measured along its length.
        public static Tween DOPath(this Transform t, Vector3[] path, float duration, PathType pathType, PathMode pathMode)
        {
            var points = new List<Vector3>();
            var lengths = new List<float>();
            Vector3 At(float share)
            {
                float d = share * lengths[^1];
                int i = lengths.FindIndex(l => l >= d);
                if (i <= 0) return points[0];
                return points[i - 1] + (points[i] - points[i - 1]) * ((d - lengths[i - 1]) / (lengths[i] - lengths[i - 1]));
            }
            void Build()
            {
                var w = new[] { t.position }.Concat(path).ToArray();
                points.Add(w[0]);
                lengths.Add(0);
                int steps = pathType == PathType.Linear ? 1 : 10;
                for (int i = 0; i + 1 < w.Length; i++)
                    for (int s = 1; s <= steps; s++)
                    {
                        Vector3 p0 = w[Math.Max(i - 1, 0)], p1 = w[i], p2 = w[i + 1], p3 = w[Math.Min(i + 2, w.Length - 1)];
                        float u = (float)s / steps;
                        var q = pathType == PathType.Linear ? p2
                            : (2 * p1 + (p2 - p0) * u + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (u * u) + (3 * p1 - p0 - 3 * p2 + p3) * (u * u * u)) * 0.5f;
                        lengths.Add(lengths[^1] + Vector3.Distance(points[^1], q));
                        points.Add(q);
                    }
            }
            var tween = TweenRunner.Add(t, duration, Build, p => t.position = At(p));
            tween.path = At;
            return tween;
        }
    }
}
