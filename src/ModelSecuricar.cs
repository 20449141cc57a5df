/*
 * Securicar record: coin total and condition, PassDistance and a StealCoin amount.
 */
using System;

[Serializable]
public class ModelSecuricar
{
    public int OtherID { get; set; }
    public int CoinTotality { get; set; }
    public int CoinCondition { get; set; }
    public float PassDistance { get; set; }

    public int StealCoin { get; set; }
}
