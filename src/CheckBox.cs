/*
 * A toggle: clicks on the CButton flip IsSelected unless isEnable is false, and each assignment to
 * IsSelected shows or hides the go sprite and then raises OnBoxSelectedEvent.
 */
using UnityEngine;

public class CheckBox : MonoBehaviour
{
    #region UI组件

    public UISprite go;
	public CButton box;

    #endregion

    private bool isSelected;
	public bool isEnable = true;
    #region 事件
    /// <summary>
    /// 选框改变触发事件句柄
    /// </summary>
    public delegate void OnBoxSelectedHandler(bool isSelected);

    /// <summary>
    /// 选框改变触发事件
    /// </summary>
    public event OnBoxSelectedHandler OnBoxSelectedEvent;
    #endregion

    #region UI属性
    public bool IsSelected
    {
        get { return isSelected; }
        // Raises the event on every set, even when the value is unchanged; isEnable only guards
        // clicks, so code can still set it directly.
        set
        {
            isSelected = value;
            SetGoActive(IsSelected);
			if (OnBoxSelectedEvent!=null)
				OnBoxSelectedEvent(isSelected);
        }
    }
    #endregion

    #region 寿命周期方法
    void Awake ()
	{
		go.gameObject.SetActive (false);
    }

	// Use this for initialization
	void Start () 
	{
		box.ClickHandler += (sender) =>
		{
			if (!isEnable)
				return;
			IsSelected = !IsSelected;
		};
    }
    #endregion
    private void SetGoActive(bool isActive)
    {
        go.gameObject.SetActive(isActive);
    }
}
