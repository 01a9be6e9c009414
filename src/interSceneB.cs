using UnityEngine;
using System;

[Serializable]
public class interSceneB : MonoBehaviour
{
    public int scene;
    public int points;

    /// <summary>
    /// The first instance survives scene loads and any later copy destroys itself, so the level
    /// counter and the score carry over.
    /// </summary>
    public virtual void Awake ()
    {
        DontDestroyOnLoad(gameObject);
        if ((FindObjectsOfType(this.GetType())).Length > 1)
            Destroy(gameObject);
    }
}
