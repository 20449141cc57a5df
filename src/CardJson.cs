/*
 * Holds two public arrays: card sale configs and card extra-type configs.
 */
using UnityEngine;

public class CardJson{
	public CardSaleConfig[] cards;
	public CardTypeConfig[] cardExtraTypes;
}
