/*
 * Fills in a jigsaw button's cost, icon and "Times" labels, and turns its grey look on or off.
 * Each call looks up the "Cost", "Money" and "Times" children by name, so nothing is kept between
 * calls. SetCost and ActivitySet use negative prices as markers that hide the cost row.
 * ActivitySet can also write a percent text into "Times" through setPercentText.
 */
using UnityEngine;
using U3D = U3DUtil;

public class JigsawBtn : MonoBehaviour
{
    public void SetCost(int price)
    {
        UILabel cost = U3D.FindChild(gameObject, "Cost").GetComponent<UILabel>();
        UITexture moneyIcom = U3D.FindChild(gameObject, "Money").GetComponent<UITexture>();

        if (cost != null && moneyIcom != null)
        {
            // Price -1 hides both the label and the icon. Price 0 shows the label with localized
            // text but no icon. Any other value, including other negatives, shows the number with
            // the icon; for example, 250 shows "250" next to the icon.
            if (price == -1)
            {
                cost.gameObject.SetActive(false);
                moneyIcom.gameObject.SetActive(false);
            }
            else
            {
                cost.gameObject.SetActive(true);
                moneyIcom.gameObject.SetActive(true);
                if (price == 0)
                {
                    cost.text = L.JigsawUI_46;
                    moneyIcom.gameObject.SetActive(false);
                }
                else
                {
                    cost.text = price.ToString();
                    moneyIcom.gameObject.SetActive(true);
                }
            }
        }
    }

    public void SetTimes(int count)
    {
        UILabel times = U3D.FindChild(gameObject, "Times").GetComponent<UILabel>();

        if (times != null)
        {
            // The template gets the bracketed tag string as argument 0 and the count as argument
            // 1.
            times.text = string.Format(L.JigsawUI_47, "[8e8e8e]", count);
        }
    }

    public void SetGray(bool gray)
    {
        if (gray)
        {
            GrayCtr.StartGray(gameObject);
        }
        else
        {
            GrayCtr.StopGray(gameObject);
        }
    }

    public void ActivitySet(int price, Texture icon, int percent, bool isSpecial)
    {
        UILabel cost = U3D.FindChild(gameObject, "Cost").GetComponent<UILabel>();
        UITexture moneyIcom = U3D.FindChild(gameObject, "Money").GetComponent<UITexture>();
        UILabel times = U3D.FindChild(gameObject, "Times").GetComponent<UILabel>();

        if (cost != null && moneyIcom != null)
        {
            // Both -1 and -2 hide the cost row. "Times" changes only when isSpecial is set: -1
            // clears it and -2 shows the percent text. A non-special button keeps whatever "Times"
            // already showed.
            if (price == -1 || price == -2)
            {
                cost.gameObject.SetActive(false);
                moneyIcom.gameObject.SetActive(false);

                if (isSpecial)
                {
                    if (price == -1)
                    {
                        times.text = string.Empty;
                    }
                    else if (price == -2)
                    {
                        setPercentText(times, moneyIcom, percent);
                    }
                }
            }
            else
            {
                cost.gameObject.SetActive(true);
                moneyIcom.gameObject.SetActive(true);
                if (price == 0)
                {
                    // With price 0 the cost label moves up and shows "1" next to the given icon,
                    // scaled to the icon's pixel size, e.g. a 64x32 texture gives scale (64, 32,
                    // 1).
                    cost.transform.localPosition = new Vector3(0, 40, -100);
                    cost.text = "1";
                    moneyIcom.mainTexture = icon;
                    moneyIcom.transform.localScale = new Vector3(icon.width * 1, icon.height * 1, 1);
                    times.text = string.Empty;
                }
                else
                {
                    // A positive (or below -2) price shows its number and icon, plus the percent
                    // text when percent is above zero.
                    cost.text = price.ToString();
                    moneyIcom.gameObject.SetActive(true);
                    setPercentText(times, moneyIcom, percent);
                }
            }
        }
    }

    /// <summary>
    /// A percent of 0 or less clears the label. A positive percent fills the localized template;
    /// for example, 20 is passed as argument 0. The label is recoloured only when the icon's blue
    /// channel is exactly 1; otherwise it keeps its current colour.
    /// </summary>
    void setPercentText(UILabel times, UITexture moneyIcom, int percent)
    {
        if (percent > 0)
        {
            times.text = string.Format(L.JigsawUI_48, percent);

            if (moneyIcom.color.b == 1)
            {
                times.color = new Color(1f, 0.84f, 0.3f);
            }
        }
        else
        {
            times.text = string.Empty;
        }
    }
}
