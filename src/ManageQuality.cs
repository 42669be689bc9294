/*
 * Applies a quality level to each Terrain found in Awake, to the main camera's far clip plane and
 * to Config.ObjectDistance, and drives the periodic refresh pulse that distance-based objects
 * read. Awake caches the terrains and camera and fills the per-setting tables. Start maps
 * Config.Quality to a level. Update raises Config.refreshObjectQuality for a single frame each
 * time the accumulated time passes refreshObjectQualityHZ.
 */
using UnityEngine;

public class ManageQuality : MonoBehaviour {
	
	public float InitQuality = 1.0f;
	Vector3 PixelError_C;
	Vector3 BaseMapDistance_C;
	Vector2 TreeDistance_C;
	Vector2 TreeBillboard_C;
	Vector2 TreeFadeBillboard_C;
	Vector3 ObjectDistance_C;
	Vector3 CameraDistance_C;
	Vector3 GrassDistance_C;
	
	float refreshObjectQualityHZ=1.0f;
	Terrain[] allTerrain;	
	
	Camera mainCamera;
	
	float PixelError, BaseMapDistance, TreeDistance, TreeBillboard, TreeFadeBillboard, CameraDistance, ObjectDistance, GrassDistance;
	bool Anisotropic;

	void Awake () {
		// Seeding the timer with the full period makes the first Update exceed it, so the refresh
		// pulse fires on the first frame.
		Config.refreshObjectQualityTime = refreshObjectQualityHZ;
		allTerrain = FindObjectsOfType<Terrain>();
		mainCamera = Camera.main;
		
		PixelError_C = new Vector3 (200, 100, 50);
		BaseMapDistance_C = new Vector3 (700, 750, 800);
		TreeDistance_C = new Vector2 (500, 2000);
		TreeBillboard_C = new Vector2 (20, 40);
		TreeFadeBillboard_C = new Vector2 (10, 20);
		GrassDistance_C = new Vector3 (0, 0, 150);
		ObjectDistance_C = new Vector3 (300, 500, 550); 
		CameraDistance_C = new Vector3 (1500, 2500, 2500);
		
		Anisotropic = false;
		}
	
	void Start () {
		
		// The values -1, 0 and 1 map to levels 0, 0.5 and 1; any other value leaves the terrains
		// and camera untouched.
		if(Config.Quality == -1) { SetQuality(0f); }
		if(Config.Quality == 0) { SetQuality(0.5f); }
		if(Config.Quality == 1) { SetQuality(1f); }

		}
	
	void Update () {
		Config.refreshObjectQualityTime += Time.deltaTime;
		// The flag stays true for one frame only: the next Update finds the timer back near 0 and
		// clears it.
		if (Config.refreshObjectQualityTime > refreshObjectQualityHZ) { 
			Config.refreshObjectQuality = true;
			Config.refreshObjectQualityTime = 0f;
			}
		else
			if (Config.refreshObjectQuality) { Config.refreshObjectQuality = false; }
		}
	
	public void SetQuality(float i) {
		if (Config.DEBUG) { Debug.Log ("QUALITY : " + i); }

		PixelError = GarnonoUtils.QualityToV3 (PixelError_C);
		BaseMapDistance = GarnonoUtils.QualityToV3 (BaseMapDistance_C);
		// Only the two-value settings interpolate on i: at i = 0.5 the tree distance is 500 + 0.5
		// × 1500 = 1250, the billboard distance 30 and the cross-fade 15.
		TreeDistance = Mathf.Lerp (TreeDistance_C.x, TreeDistance_C.y, i);
		TreeBillboard = Mathf.Lerp (TreeBillboard_C.x, TreeBillboard_C.y, i);
		TreeFadeBillboard = Mathf.Lerp (TreeFadeBillboard_C.x, TreeFadeBillboard_C.y, i);
		GrassDistance = GarnonoUtils.QualityToV3 (GrassDistance_C);
		CameraDistance = GarnonoUtils.QualityToV3 (CameraDistance_C);
		ObjectDistance = GarnonoUtils.QualityToV3 (ObjectDistance_C);
		
		Anisotropic = true;
		if(i<0.5f) { Anisotropic = true; } 
		foreach (Terrain item in allTerrain) {
			item.heightmapPixelError = PixelError;
			item.basemapDistance = BaseMapDistance;
			item.treeDistance = TreeDistance;
			item.treeBillboardDistance = TreeBillboard;
			item.treeCrossFadeLength = TreeFadeBillboard;
			// Grass is drawn at density 0.4 only when the grass distance is positive; a zero
			// distance also sets the density to 0.
			if(GrassDistance > 0) { item.detailObjectDensity = 0.4f; } else { item.detailObjectDensity = 0f; }
			item.detailObjectDistance = GrassDistance;
		}
		
		// ManageObjectDetail reads this value as its show/hide radius at the next refresh pulse.
		Config.ObjectDistance = ObjectDistance;
		mainCamera.farClipPlane = CameraDistance;
		mainCamera.renderingPath = RenderingPath.Forward;
		if(Anisotropic) {
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
		}
		else {
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
		}
	}
	
}
