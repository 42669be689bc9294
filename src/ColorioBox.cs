/*
 * Sets a named color on shared renderers' materials, and optionally makes the main camera clear
 * depth only.
 */
using UnityEngine;

[System.Serializable]
public class ColorioBox : MonoBehaviour 
{
    public Renderer[] mt;
    [System.NonSerialized]
    static public Renderer[] mts;
    public bool cleroFlags;
    public Camera mainCam;
  

    /// <summary>
    /// Uses mts from the last instance to run Awake; called before any Awake, mts is null and this
    /// throws.
    /// </summary>
    static public void SetColorsSky(string name,Color col)
    {
        for (int i=0;i<mts.Length;i++)
        {
            mts[i].material.SetColor(name,col);
        }
    }

    public virtual void  Awake()
    {
        mainCam =GameObject.Find("Main Camera").GetComponent<Camera>();
        mts = mt;
    }

  
    public virtual void  OnEnable()
    {
        if (cleroFlags)
        {
            mainCam.clearFlags = CameraClearFlags.Depth;

        }
    }
    public virtual void Main()
    {
  
    }

   

}
