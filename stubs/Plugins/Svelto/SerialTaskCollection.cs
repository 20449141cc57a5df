// Stand-in for Svelto.Tasks (a task runner for Unity): SerialTaskCollection, tasks run one after
// another. It is itself a task: each MoveNext steps the current task, stepping into an IEnumerator
// that a task yields until that one ends; any other yielded value (null, a number, a yield
// instruction) is handed up as Current to whatever runs the collection.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Svelto.Tasks
{
    public class SerialTaskCollection : IEnumerator
    {
        readonly Queue<IEnumerator> tasks = new Queue<IEnumerator>();
        readonly Stack<IEnumerator> running = new Stack<IEnumerator>();
        object current;

        public void Add(IEnumerator task)
        {
            tasks.Enqueue(task);
        }

        public object Current
        {
            get { return current; }
        }

        public bool MoveNext()
        {
            while (true)
            {
                if (running.Count == 0)
                {
                    if (tasks.Count == 0)
                    {
                        current = null;
                        return false;
                    }
                    running.Push(tasks.Dequeue());
                }
                IEnumerator task = running.Peek();
                if (!task.MoveNext())
                {
                    running.Pop();
                    continue;
                }
                if (task.Current is IEnumerator)
                {
                    running.Push((IEnumerator)task.Current);
                    continue;
                }
                current = task.Current;
                return true;
            }
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }
    }
}
