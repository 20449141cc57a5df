/*
 * Turns a percentage into a rate and gives a fresh random pass or fail each time Next is read. The
 * static presets from 0 to 100 percent are single shared instances that hold only their rate,
 * which nothing here changes after construction.
 */
using System;
using UnityEngine;

public class Probability
{
	private static Probability zero = new Probability(0f);

	private static Probability ten = new Probability(10f);

	private static Probability twenty = new Probability(20f);

	private static Probability thirty = new Probability(30f);

	private static Probability forty = new Probability(40f);

	private static Probability fifty = new Probability(50f);

	private static Probability sixty = new Probability(60f);

	private static Probability seventy = new Probability(70f);

	private static Probability eighty = new Probability(80f);

	private static Probability ninety = new Probability(90f);

	private static Probability hundred = new Probability(100f);

	private float rate;

	/// <summary>
	/// True when UnityEngine.Random.value falls below the rate. Example: 80 percent gives a rate of
	/// 0.8, so values from 0 to just under 0.8 pass. A rate of 0 never passes.
	/// </summary>
	public bool Next
	{
		get
		{
			return UnityEngine.Random.value < this.rate;
		}
	}

	public static Probability False
	{
		get
		{
			return Probability.zero;
		}
	}

	public static Probability TenPercent
	{
		get
		{
			return Probability.ten;
		}
	}

	public static Probability TwentyPercent
	{
		get
		{
			return Probability.twenty;
		}
	}

	public static Probability ThirtyPercent
	{
		get
		{
			return Probability.thirty;
		}
	}

	public static Probability FortyPercent
	{
		get
		{
			return Probability.forty;
		}
	}

	public static Probability FiftyPercent
	{
		get
		{
			return Probability.fifty;
		}
	}

	public static Probability SixtyPercent
	{
		get
		{
			return Probability.sixty;
		}
	}

	public static Probability SeventyPercent
	{
		get
		{
			return Probability.seventy;
		}
	}

	public static Probability EightyPercent
	{
		get
		{
			return Probability.eighty;
		}
	}

	public static Probability NinetyPercent
	{
		get
		{
			return Probability.ninety;
		}
	}

	public static Probability True
	{
		get
		{
			return Probability.hundred;
		}
	}

	/// <summary>
	/// Divides by 100 without clamping, so values above 100 give a rate above 1 and always pass,
	/// and negative values never pass.
	/// </summary>
	public Probability(float probabilityInPercent)
	{
		this.rate = probabilityInPercent / 100f;
	}
}
