/*
 * Clicking this object only writes a trace log entry under the tag "RegisterHandler.cs".
 */
using UnityEngine;
using Logic;
using static Logic.Operation;

public class RegisterHandler : MonoBehaviour 
{
	private void OnClick()
	{
		App.log.Trace("RegisterHandler.cs", "注册功能待实现");
	}
}
