/*
 * Holds two lists, giftDiamod and giftGold, of their matching config types.
 */
using UnityEngine;
using System.Collections.Generic;

public class SnatchConfig
{
    public List<giftDiamodConfig> giftDiamod;

    public List<giftGoldConfig> giftGold;
}
