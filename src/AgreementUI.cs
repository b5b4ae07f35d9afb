/*
 * Shows a consent screen with two agreement texts and records acceptance once both agreements are
 * checked. Both Awake and Start pass their setup to Scheduler.Call. The Awake delegate attaches
 * the OK and Cancel click handlers. The Start delegate fills every label with localized text and
 * loads useAgreement.txt and secrecyAgreement.txt from the streaming assets path into the two
 * scroll lists. UpdateButton grays the buttons to match the checkbox state, and both handlers
 * ignore a click whose sender is grayed.
 */
using System.Collections.Generic;
using UnityEngine;

public class AgreementUI : MonoBehaviour 
{

    public CButton okBtn;
    public CButton cancelBtn;
    public UILabel okLabel;
    public UILabel cancelLabel;
    /// <summary>
    /// Accepting needs both checkboxes checked; OK reads them and Cancel clears them.
    /// </summary>
    public UICheckbox checkbox1;
    public UICheckbox checkbox2;
    public UILabel title;
    public UILabel agreement1Title;
    public UILabel agreement2Title;
    public UILabel checkbox1Label;
    public UILabel checkbox2Label;
    public UIScrollTextList agreement1;
    public UIScrollTextList agreement2;

    void Awake()
    {
        Scheduler.Call(delegate
                           {
                               okBtn.ClickHandler += delegate(GameObject sender) {
                                                                                     // A grayed OK button makes the click do nothing,
                                                                                     // even if both boxes are checked.
                                                                                     if (GrayCtr.IsGray(sender)) return;

                                                                                     // If either box is unchecked, the click changes
                                                                                     // nothing and the screen stays open.
                                                                                     if (checkbox1.isChecked && checkbox2.isChecked)
                                                                                     {
                                                                                         // Acceptance is stored in PlayerPrefs under the key
                                                                                         // "agreement" with value 1, and then the screen's
                                                                                         // own GameObject is destroyed.
                                                                                         PlayerPrefs.SetInt("agreement", 1);
                                                                                         Destroy(gameObject);
                                                                                     }
                                                                                     
                                                                                 };
                               // Cancel does not close the screen; it only unchecks both boxes so
                               // the user must check them again.
                               cancelBtn.ClickHandler += delegate(GameObject sender)
                                                             {
                                                                 if (GrayCtr.IsGray(sender)) return;
                                                                 checkbox1.isChecked = false;
                                                                 checkbox2.isChecked = false;
                                                             };
                           });
    }

    void Start()
    {
        Scheduler.Call(delegate
                           {
                               title.text = L.AgreementUI_1;
                               agreement1Title.text = L.AgreementUI_2;
                               agreement2Title.text = L.AgreementUI_3;
                               checkbox1Label.text = L.AgreementUI_4;
                               checkbox2Label.text = L.AgreementUI_5;
                               okLabel.text = L.AgreementUI_6;
                               cancelLabel.text = L.AgreementUI_7;

                               // Each file is read line by line into its own list, which
                               // UpdateText then receives whole.
                               var useLines = new List<string>();
                               foreach (var l in FileUtil2.ReadLines(FileUtil2.StreamingAssetsPath + "/useAgreement.txt"))
                               {
                                   useLines.Add(l);
                               }
                               agreement1.UpdateText(useLines);

                               var secrecyLines = new List<string>();
                               foreach (var l in FileUtil2.ReadLines(FileUtil2.StreamingAssetsPath + "/secrecyAgreement.txt"))
                               {
                                   secrecyLines.Add(l);
                               }
                               agreement2.UpdateText(secrecyLines);
                           });
    }

    /// <summary>
    /// OK is enabled only when both boxes are checked, and Cancel is grayed only when neither is.
    /// For example, with one box checked OK is grayed and Cancel is active.
    /// </summary>
    void UpdateButton()
    {
        if (checkbox1.isChecked && checkbox2.isChecked)
            GrayCtr.StopGray(okBtn.gameObject);
        else
            GrayCtr.StartGray(okBtn.gameObject);

        if (!checkbox1.isChecked && !checkbox2.isChecked)
            GrayCtr.StartGray(cancelBtn.gameObject);
        else
            GrayCtr.StopGray(cancelBtn.gameObject);
    }
}
