/*
 * Carries scene, points and name values from one scene to the next by surviving scene loads.
 */
using UnityEngine;
using System;

[Serializable]
public class interSceneT : MonoBehaviour
{
    public int scene;
    public String sceneName;
    public int points;
    public String pointsStr;
    public String userName;

    public virtual void Awake ()
    {
        DontDestroyOnLoad(gameObject);
        // A newly loaded duplicate finds two instances and removes itself.
        if ((FindObjectsOfType(this.GetType())).Length > 1)
            Destroy(gameObject);
    }

    public virtual void OnLevelWasLoaded ()
    {}

}
