/*
 * Polls a LoadingInGameRes set through Init each physics step; once LoadingUpdate reports done, it
 * flags the brain load and destroys itself.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class InSceneLoadingGame : MonoBehaviour
{
    private LoadingInGameRes loadGameRes;
    public void Init(LoadingInGameRes gr)
    {
        loadGameRes = gr;
    }

    void Start()
    {

    }

    void FixedUpdate()
    {
        if (loadGameRes.LoadingUpdate(this))
        {
            LoadingController.isCanLoadBrain = true;
            Destroy(gameObject);
        }
    }
}
