/*
 * Pairs a ShopDiamond array with an HResult.
 */
using UnityEngine;

public class NET_SHOPINFODIAMOND
{
    public NET_SHOPINFODIAMOND() { }

    public ShopDiamond[] shopDiamonds { get; set; }

    public HResult result { get; set; }

}
