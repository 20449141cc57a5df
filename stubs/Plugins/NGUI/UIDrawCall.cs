// Stands in for the NGUI UI toolkit: UIDrawCall, the batch a panel draws widgets with. Nothing is
// drawn here, so no widget is ever given one.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public int renderQueue;
}
