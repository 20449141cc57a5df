/*
 * Manual harness for Dice. Each press of J, K, L or M clears the dice, adds a different set of
 * weighted actions that log A, B or C, and rolls once.
 */
using UnityEngine;
using System;

public class TestDice : MonoBehaviour {
	Dice dice;

	void Start () {
		dice = new Dice();
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.J)) {
			dice.Clear();
			dice.AddProbability(50, actionA);
			dice.AddProbability(50, actionB);
			dice.Roll();
		}

		if (Input.GetKeyDown(KeyCode.K)) {
			dice.Clear();
			dice.AddProbability(30, actionA);
			// K splits the weights 30, 30 and 40 over three actions, summing to 100.
			dice.AddProbability(30, actionB);
			dice.AddProbability(40, actionC);
			dice.Roll();
		}

		if (Input.GetKeyDown(KeyCode.L)) {
			dice.Clear();
			dice.AddProbability(90, actionA);
			// The weights 90 and 20 together exceed 100. An ArgumentException from this call is
			// caught and logged, so the weight 10 is still added and the roll still runs.
			try { dice.AddProbability(20, actionB); }
			catch (ArgumentException e) { Debug.Log(e.Message); }
			dice.AddProbability(10, actionC);
			dice.Roll();
		}

		if (Input.GetKeyDown(KeyCode.M)) {
			dice.Clear();
			// A single entry of weight 50 leaves the total below 100.
			dice.AddProbability(50, actionA);
			dice.Roll();
		}
	}

	void actionA () {
		Debug.Log("A");
	}

	void actionB () {
		Debug.Log("B");
	}

	void actionC () {
		Debug.Log("C");
	}
}
