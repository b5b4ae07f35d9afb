/*
 * Waits until the required UILabel has a font, then replaces its text with the localized string
 * for key r; an empty key leaves the label unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class LocalizeCtr : MonoBehaviour
{
    public string r;
    private IEnumerator Start()
    {
        if (string.IsNullOrEmpty(r)) yield break;

        UILabel lb = GetComponent<UILabel>();

        while (lb.font == null) yield return null;

        lb.text = L._(r);
    }
}
