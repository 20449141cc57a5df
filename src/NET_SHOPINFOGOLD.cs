/*
 * Pairs a ShopGold array with an HResult.
 */
using UnityEngine;

public class NET_SHOPINFOGOLD
{
    public NET_SHOPINFOGOLD() { }

    public ShopGold[] shopGold { get; set; }

    public HResult result { get; set; }

}
