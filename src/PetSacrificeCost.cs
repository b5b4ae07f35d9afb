/*
 * Holds references to an icon texture and a price label.
 */
using UnityEngine;

public class PetSacrificeCost : MonoBehaviour {

    public UITexture icon;
    public UILabel price;
}
