/*
 * Receives OnPress(bool) callbacks on its object; the handler body is empty.
 */
using UnityEngine;
using Logic;

public class MapBlockClick : MonoBehaviour
{
	private void OnPress(bool press)
	{
	}
}
