/*
 * Inspector data only: a day or night style and an atlas name.
 */
using UnityEngine;

public class InstanceStyle : MonoBehaviour 
{
    public enum Style
    {
        白天,
        黑夜,
    }
    public Style style;
    public string atlas = string.Empty;
}
