/*
 * UIInput subclass whose public GetFocus drives the protected OnSelect selection handling from
 * outside.
 */
using System;
using UnityEngine;

public class CW_Input : UIInput
{
    public Action callBack;
    protected override void OnSelect(bool isSelected)
    {
        base.OnSelect(isSelected);
    }
    public void GetFocus(bool isType)
    {
        OnSelect(isType);
    }
}
