/*
 * Resource shortage dialog that also closes through the shared Close when its "Cover" child is
 * clicked.
 */
using UnityEngine;

public class UIResourceLackDialog : UIDialogBehaviour
{
    private void Start()
    {
        UIEventListener.Get(transform.Find("Cover").gameObject).onClick += new UIEventListener.VoidDelegate(Close);
    }

    public override void Close(GameObject go)
    {
        base.Close(gameObject);
    }
}
