/*
 * Empty MonoBehaviour with no fields or methods, so attaching it does nothing.
 */
using UnityEngine;
using Logic;


public class GDSkill : MonoBehaviour
{
}
