// Stand-in for the Unity engine: UnityEngine.MonoBehaviour (lifecycle messages found by reflection,
// coroutines, Invoke) and ScriptableObject.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_OnEnabled;
        internal bool m_Started;


        public static void print(object message) { Debug.Log(message); }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            return StartCoroutine(routine, null);
        }
        public Coroutine StartCoroutine(string methodName)
        {
            object result = FrameLoop.Call(this, methodName, null);
            IEnumerator routine = result as IEnumerator;
            if (routine == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartCoroutine(routine, methodName);
        }
        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (m_Destroyed || m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return FrameLoop.StartCoroutine(this, routine, methodName);
        }
        /// <summary>
        /// Only coroutines started by method name can be stopped in this stub, since there is no
        /// StopCoroutine taking an IEnumerator or a Coroutine and no StopAllCoroutines, unlike
        /// Unity.
        /// </summary>
        public void StopCoroutine(string methodName) { FrameLoop.StopCoroutines(this, c => c.m_MethodName == methodName); }

        // ---- invoke ----
        public void Invoke(string methodName, float time) { FrameLoop.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { FrameLoop.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { FrameLoop.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { FrameLoop.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return FrameLoop.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return FrameLoop.IsInvoking(this, methodName); }
    }

    public class ScriptableObject : Object { }
}
