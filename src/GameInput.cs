/*
 * Declares a factory delegate that returns a Transform from an untyped parameter.
 */
using UnityEngine;
using Logic;

public delegate Transform CreateDelegate(object param);
