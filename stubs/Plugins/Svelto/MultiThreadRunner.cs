// Stand-in for Svelto.Tasks (a task runner for Unity): MultiThreadRunner, which runs a task on a
// background thread, stepping it until it ends (yielded values are not waited for). An exception
// is logged, as the engine does for one on a script's thread.
using System;
using System.Collections;
using System.Threading;
using UnityEngine;

namespace Svelto.Tasks
{
    public class MultiThreadRunner
    {
        public void StartCoroutine(IEnumerator task)
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    while (task.MoveNext())
                    {
                    }
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
