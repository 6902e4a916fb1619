// Part of the stand-in for the Unity engine: MonoBehaviour (invokes, coroutines), yield instructions and script attributes.
using System;
using System.Collections;

namespace UnityEngine
{
    public partial class MonoBehaviour : Behaviour
    {
        internal bool m_awoken, m_started, m_live, m_startQueued;
        public bool useGUILayout = true;

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => Scene.AddInvoke(this, methodName, time, 0f);
        /// <summary>
        /// This stub passes repeatRate on without any check, unlike Unity, which throws a
        /// UnityException when InvokeRepeating gets a nonzero repeat rate of 0.00001 or less.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Scene.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => Scene.invokes.RemoveAll(e => e.owner == (object)this);
        public void CancelInvoke(string methodName) => Scene.invokes.RemoveAll(e => e.owner == (object)this && e.method == methodName);
        public bool IsInvoking() => Scene.invokes.Exists(e => e.owner == (object)this);
        public bool IsInvoking(string methodName) => Scene.invokes.Exists(e => e.owner == (object)this && e.method == methodName);

        public Coroutine StartCoroutine(IEnumerator routine) => Scene.StartRoutine(this, routine, null);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => Scene.StartRoutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Scene.FindMessage(GetType(), methodName, value, true);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            object r;
            try { r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { Scene.Arg(m, value) }); }
            catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
            return r is IEnumerator e2 ? Scene.StartRoutine(this, e2, methodName) : null;
        }
        public void StopCoroutine(string methodName) { foreach (var s in Scene.coroutines.ToArray()) if (s.owner == (object)this && s.methodName == methodName) Scene.Finish(s); }
        public void StopCoroutine(IEnumerator routine) { foreach (var s in Scene.coroutines.ToArray()) if (s.owner == (object)this && s.root == routine) Scene.Finish(s); }
        public void StopCoroutine(Coroutine routine) { foreach (var s in Scene.coroutines.ToArray()) if (s.handle == routine) Scene.Finish(s); }
        public void StopAllCoroutines() => Scene.StopRoutines(this);
    }

    public partial class YieldInstruction { }
    public partial class Coroutine : YieldInstruction { internal bool m_done; internal Coroutine() { } }
    public partial class WaitForSeconds : YieldInstruction { internal float m_seconds; public WaitForSeconds(float seconds) { m_seconds = seconds; } }
    public partial class WaitForEndOfFrame : YieldInstruction { }
    public partial class WaitForFixedUpdate : YieldInstruction { }

    [AttributeUsage(AttributeTargets.Field)] public partial class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public partial class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public partial class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public partial class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public partial class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public partial class AddComponentMenu : Attribute
    {
        public string componentMenu; public int componentOrder;
        public AddComponentMenu(string menuName) { componentMenu = menuName; }
        public AddComponentMenu(string menuName, int order) { componentMenu = menuName; componentOrder = order; }
    }
    [AttributeUsage(AttributeTargets.Field)]
    public partial class RangeAttribute : Attribute { public float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    [AttributeUsage(AttributeTargets.Field)]
    public partial class TooltipAttribute : Attribute { public string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    [AttributeUsage(AttributeTargets.Field)]
    public partial class HeaderAttribute : Attribute { public string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Field)]
    public partial class MultilineAttribute : Attribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public partial class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
    [AttributeUsage(AttributeTargets.Method)]
    public partial class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Method)]
    public partial class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}
