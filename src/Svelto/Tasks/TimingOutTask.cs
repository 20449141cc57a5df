using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// TimingOutTask is a simple implementation of IEnumerator which allows a task to "time out"
/// Each call to MoveNext() is counted against a timer.  When the timer expires, the action is performed
/// 
/// Use via yield return new TimingOutTask(milliseconds, someAction);
/// </summary>
namespace Svelto.Tasks
{
    /// <summary>
    /// Counts frames rather than MoveNext calls: each MoveNext before the deadline yields null, and
    /// only the first MoveNext past the deadline runs the action.
    /// </summary>
    public class TimingOutTask : IEnumerator
    {

        private IEnumerator _enumerator;

        public TimingOutTask(float milliseconds, Action action): this(milliseconds, action, false) { }

        public TimingOutTask(float milliseconds, Action action, bool repeat)
        {
            // With repeat set, the action runs once at construction and again at every timeout, so
            // it runs one more time than the number of expired intervals.
            if (repeat)
                action();

            _enumerator = Timeout(action, milliseconds, repeat);
        }

        public object Current
        {
            get { return _enumerator.Current; }
        }


        IEnumerator Timeout(Action action, float milliseconds, bool repeat)
        {
            DateTime endTime = DateTime.Now.AddMilliseconds(milliseconds);

            while (DateTime.Now < endTime)
                yield return null;

            action();

            // A repeat yields a fresh nested Timeout enumerator as Current; it only restarts if
            // the runner driving this task steps into yielded enumerators.
            if (repeat)
                yield return Timeout(action, milliseconds, true);
        }

        #region IEnumerator impl forwarding to _enumerator

        public virtual bool MoveNext() {
            return _enumerator.MoveNext();
        }

        /// <summary>
        /// Reset is forwarded to a compiler-generated iterator, which throws NotSupportedException.
        /// </summary>
        public void Reset()
        {
            _enumerator.Reset ();
        }

        #endregion
    }
}
