/*
 * Declares a parameterless callback type for reporting a coroutine error.
 */
using UnityEngine;

public delegate void CoroutineErrorCallback();
