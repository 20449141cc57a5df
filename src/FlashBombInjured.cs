/*
 * Removes its object one second after destroyTime has passed, counting Time.deltaTime on each
 * physics tick from when it starts.
 */
using UnityEngine;

public class FlashBombInjured : MonoBehaviour
{
    public Material material;
    private Color color;
    public float destroyTime { get; set; }
    private float curDestroyTime;


    private enum FadeType
    {
        In, Out, Wait
    }
    // Use this for initialization
    void Start()
    {
    }

    void FixedUpdate()
    {
        curDestroyTime += Time.deltaTime;
        if (curDestroyTime >= destroyTime + 1)
        {
            Destroy(gameObject);
        }
    }
}
