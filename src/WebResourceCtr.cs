/*
 * Declares two empty classes, one of them a MonoBehaviour, with no members.
 */
using UnityEngine;
using Ionic.Zip;

public class WebResourceCtr : MonoBehaviour {
}

public class WebResourceNodeCtr
{
        
}
