/*
 * Draws an immediate-mode text field for an optional integer and returns null when the field is
 * empty.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class InputText
{
    public static int? GetInputNumber(Rect pos, int? number, int maxLenth, GUIStyle gStyle)
    {
        string dsText = string.Empty;
        if (number != null)
        {
            dsText = number.ToString();
        }
        // A maxLenth below 1 means no length limit, and a null style means the default skin; the
        // four branches pick the matching TextField overload.
        if (maxLenth < 1 && gStyle == null)
        {
            dsText = GUI.TextField(pos, dsText);
        }
        else if (maxLenth < 1)
        {
            dsText = GUI.TextField(pos, dsText, gStyle);
        }
        else if (gStyle == null)
        {
            dsText = GUI.TextField(pos, dsText, maxLenth);
        }
        else
        {
            dsText = GUI.TextField(pos, dsText, maxLenth, gStyle);
        }
        if (GUI.changed)
        {
            // When GUI.changed is set, every non-digit character is dropped, so "-12a3" becomes
            // "123" and negative numbers cannot be typed.
            List<char> dsList = new List<char>();
            foreach (char cc in dsText.ToCharArray())
            {
                if (cc >= '0' && cc <= '9')
                {
                    dsList.Add(cc);
                }
            }
            dsText = new string(dsList.ToArray());
        }
        if (dsText == string.Empty)
        {
            return null;
        }
        // A long digit string can overflow Int32; the previous value is kept then.
        int parsed;
        if (int.TryParse(dsText, out parsed))
        {
            return parsed;
        }
        return number;
    }
}
