/*
 * Popup that asks for an integer. OK parses the input text and passes the number to
 * confirmHandler, Cancel calls cancelHandler, and either button then destroys the dialog's
 * GameObject.
 */
using UnityEngine;
using Logic;

public class BoolInputIntDialog : MonoBehaviour
{
    public delegate void Confirm(int num);
    public delegate void Cancel();
    public Confirm confirmHandler;
    public Cancel cancelHandler;

    public CButton ok;
    public CButton cancel;
    public UILabel tip;
    public UIInput input;

    void Awake()
    {
        ok.ClickHandler += delegate(GameObject sender)
        {
            if (null != confirmHandler)
            {
                // Convert.ToInt32 throws on non-numeric or out-of-range text; the empty catch
                // drops the exception, so confirmHandler is skipped and the dialog still closes.
                try
                {
                    confirmHandler(System.Convert.ToInt32(input.text));
                }
                catch
                {
                }
            }
            Destroy(gameObject);
        };

        cancel.ClickHandler += delegate(GameObject sender)
        {
            if (null != cancelHandler)
            {
                cancelHandler();
            }
            Destroy(gameObject);
        };
    }
}
