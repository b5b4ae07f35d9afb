/*
 * Once started, keeps this object active only while the current room number is 980 and hides it
 * elsewhere.
 */
using Logic;
using UnityEngine;
/**
* @file 主菜单控制器
*/
public class MainMenuCtrl : MonoBehaviour
{
    void Start() {
        Scheduler.Call(new Scheduler.SafeCallFunc(
       () =>
       {
           if (!AroundM.dbase.Query("current_room/rno").AsInt.Equals(980))
               gameObject.SetActive(false);
           else
               gameObject.SetActive(true);
       }));
    }
}
