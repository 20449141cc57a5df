/*
 * Lays out one centered text line from an '&'-separated string: leading text, an optional sprite
 * name and an optional trailing text. The parts are placed left to right, and the row's total
 * width is centered on zero.
 */
using UnityEngine;
using System;


public class InGameNewTipLine : MonoBehaviour
{

    public UISprite sprIcon;
    public UILabel lblFront;
    public UILabel lblLater;
    int tempSprWidth;

    public void Init(string text)
    {
        var arr = text.Trim().Split('&');

        lblFront.text = arr[0];

        // More than three parts matches no case, so the previous sprite, trailing text and
        // tempSprWidth are kept.
        switch (arr.Length) {
            case 1:
                sprIcon.spriteName = string.Empty;
                lblLater.text = string.Empty;
                tempSprWidth = 0;
                break;
            case 2:
                SetSprIcon(arr[1]);
                lblLater.text = string.Empty;
                break;
            case 3:
                SetSprIcon(arr[1]);
                lblLater.text = arr[2];
                SetPosition(sprIcon, lblLater);
                break;
        }


        // Same centering as the tip. Example: widths 80, 0 and 0 put the leading text at -40.
        lblFront.transform.localPosition = new Vector3(-(lblFront.width + tempSprWidth + lblLater.width) / 2, 0, 0);
        SetPosition(lblFront, sprIcon);
        SetPosition(sprIcon, lblLater);

    }


    public void SetSprIcon(string spriteName)
    {
        sprIcon.spriteName = spriteName;
        tempSprWidth = sprIcon.width;
    }
    private void SetPosition(UIWidget widget1, UIWidget widget2)
    {
        widget2.transform.localPosition = widget1.transform.localPosition + new Vector3(widget1.width, 0, 0);
    }
}
