/*
 * Draws a credits screen with immediate-mode GUI, using title and body font sizes scaled by
 * Config.WidthRatio. The sizes are computed once in Start, and each OnGUI call writes them into
 * the shared skin's styles.
 */
using UnityEngine;

public class CreditText : MonoBehaviour
{
    int sizeTitre;
    int sizeText;

    void Start()
    {
		sizeTitre = Mathf.RoundToInt(30f*Config.WidthRatio);
		sizeText = Mathf.RoundToInt(20f*Config.WidthRatio);
    }

    public void OnGUI()
    {
		GUI.skin = Config.guiskin;

        GUI.skin.GetStyle("CreditTitre").fontSize = sizeTitre;
        GUI.skin.GetStyle("CreditText").fontSize = sizeText;

        float LigneHeight = 20f*Config.HeightRealRatio;

		// Lines are spaced by 90% of the title size around the vertical centre, so with WidthRatio
		// 1 the spacing is 27 pixels: the first title sits 189 pixels above centre and the last
		// 135 below.
		float dec = sizeTitre*0.9f;

        Rect TextZone = new Rect (0, LigneHeight, Screen.width, sizeTitre);

		TextZone.y = Screen.height/2f-dec*7;
		GUI.Label (TextZone, "汽车钢筋混凝土", "CreditTitre");
		TextZone.y = Screen.height/2f-dec*6;
		GUI.Label (TextZone, "Sample Studio生产©2016", "CreditText");
		TextZone.y = Screen.height/2f-dec*5;
		GUI.Label (TextZone, "contact@studio.example", "CreditText");
		TextZone.y = Screen.height/2f-dec*3;
		GUI.Label (TextZone, "音乐", "CreditTitre");
		TextZone.y = Screen.height/2f-dec*2;
		GUI.Label (TextZone, "Copyright", "CreditTitre");
		TextZone.y = Screen.height/2f+dec*2;
		GUI.Label (TextZone, "停车标志：木制", "CreditText");
		TextZone.y = Screen.height/2f+dec*5;
		GUI.Label (TextZone, "谢谢你的演奏", "CreditTitre");
    }
}
