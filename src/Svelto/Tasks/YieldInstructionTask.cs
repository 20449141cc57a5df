using System.Collections;
using UnityEngine;

namespace Svelto.Tasks
{
    /// <summary>
    /// YieldInstructionTask wraps a single Unity YieldInstruction into an IEnumerator
    /// so that it can be yielded like any other task.
    /// </summary>
    public class YieldInstructionTask : IEnumerator
    {
        IEnumerator _enumerator;

        public YieldInstructionTask(YieldInstruction instruction)
        {
            _enumerator = ConvertIt (instruction);
        }

        public object Current
        {
            get { return _enumerator.Current; }
        }

        IEnumerator ConvertIt(YieldInstruction instruction)
        {
            yield return instruction;
        }

        #region IEnumerator impl forwarding to _enumerator

        public virtual bool MoveNext()
        {
            return _enumerator.MoveNext();
        }

        /// <summary>
        /// Forwarded to an iterator block, so Reset throws NotSupportedException.
        /// </summary>
        public void Reset()
        {
            _enumerator.Reset();
        }

        #endregion
    }
}
