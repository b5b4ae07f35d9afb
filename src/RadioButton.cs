/*
 * Draws a row of immediate-mode toggles in which one stays on; the caller's values array is
 * updated in place.
 */
using System;
using UnityEngine;

public class RadioButton
{
    private string[] names;
    private bool[] values;
    private int index = -1;
    public RadioButton(string[] names, bool[] values)
    {
        this.names = names;
        this.values = values;

        // If several values start true, the last one becomes the selection and the earlier ones
        // are switched off.
        for (int i = 0; i < values.Length; ++i)
        {
            if (values[i]) Index = i;
        }
    }
    public int Draw(Rect rc)
    {
        for (int i = 0; i < names.Length; ++i)
        {
            // Each toggle gets an equal share of the width: three names in a 300-wide rect sit at
            // x, x+100 and x+200, each 100 wide.
            Rect newRc = new Rect(
                rc.x + i * rc.width / names.Length,
                rc.y,
                rc.width / names.Length,
                rc.height);

            values[i] = GUI.Toggle(newRc, values[i], names[i]);

            if (values[i])
            {
                Index = i;
            }
            else
            {
                // Clicking the selected toggle cannot switch it off; it is forced back on.
                if (Index == i)
                {
                    values[i] = true;
                }
            }
        }
        // Returns -1 if no value was ever true and nothing has been clicked.
        return index;
    }
    public int Index
    {
        get
        {
            return index;
        }
        set
        {
            // The previous selection is switched off. An index outside the arrays throws
            // IndexOutOfRangeException.
            if (value != index && index != -1)
            {
                values[index] = false;
            }
            index = value;
            values[value] = true;
        }
    }
}
