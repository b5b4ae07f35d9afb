/*
 * Keeps a scene-persisting singleton holding a shader assigned in the inspector, for other code to
 * read through instance.
 */
using UnityEngine;

public class ReferenceCtr : MonoBehaviour
{
    public static ReferenceCtr instance;
    public Shader modelShader;

    private void Awake()
    {
        instance = this;
        GameObject.DontDestroyOnLoad(gameObject);
    }
}
