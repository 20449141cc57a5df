// Stands in for the NGUI UI toolkit: UICamera, which sends input events (OnClick, OnPress ...) to the
// objects under the pointer on the layers of eventReceiverMask. There is no input device here: it
// holds its mask, and events are raised by sending those messages to a GameObject.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public LayerMask eventReceiverMask = -1;
}
