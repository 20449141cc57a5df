/*
 * MonoBehaviour base for the views that ViewManager stacks; Start and Update are empty.
 */
using UnityEngine;

public class ViewBase : MonoBehaviour
{
    void Start()
    {
	}

    void Update()
    {
	}
}
