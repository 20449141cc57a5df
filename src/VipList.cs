/*
 * Holds the VIP level table as a list of VIPCONFIG.
 */
using System.Collections.Generic;

public class VipList
{
    public List<VIPCONFIG> vipInfo { set; get; } //vip等级表数据
}
