/*
 * Creates at most one scene object that calls DoEvent on the shared client every frame while it is
 * connected. Destroying it clears the static slot, so StartRunner can build a new one.
 */
using UnityEngine;

public class NetworkClientRunner : MonoBehaviour
{
    private static NetworkClientRunner instance = null;

    public static void StartRunner()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("NetworkClientRunner");
            instance = (NetworkClientRunner)go.AddComponent("NetworkClientRunner");
            instance.network = NetworkClient.Instance;
        }
    }

    private NetworkClient network;

    void Start()
    {
    }

    void Update()
    {
        if (network != null && network.IsConnected())
            network.DoEvent();
    }

    void OnDestroy()
    {
        instance = null;
    }
}
