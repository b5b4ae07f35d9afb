/*
 * A plain class with no fields, methods or behaviour of its own.
 */
using UnityEngine;

public class SDK91_iphone
{
}
