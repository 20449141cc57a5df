// Stand-in for Svelto.Tasks (a task runner for Unity): TaskRunner, which runs a task on the main
// thread as a coroutine of a hidden "TaskRunner" GameObject kept across level loads, so yielded
// yield instructions (WWW, WaitForSeconds ...) are waited for by the engine.
using System.Collections;
using UnityEngine;

namespace Svelto.Tasks
{
    public class TaskRunner
    {
        static TaskRunner instance;
        MonoBehaviour runner;

        public static TaskRunner Instance
        {
            get
            {
                if (instance == null) instance = new TaskRunner();
                return instance;
            }
        }

        public void Run(IEnumerator task)
        {
            if (runner == null)
            {
                GameObject go = new GameObject("TaskRunner");
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<TaskRunnerBehaviour>();
            }
            runner.StartCoroutine(task);
        }
    }

    /// <summary>The hidden component whose coroutines are TaskRunner's tasks.</summary>
    public class TaskRunnerBehaviour : MonoBehaviour
    {
    }
}
