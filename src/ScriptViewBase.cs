/*
 * Plain class with no members; it is not a MonoBehaviour.
 */
using UnityEngine;

public class ScriptViewBase
{
}
