/*
 * At scene start, sets the main texture of each listed building material to its day or night
 * texture. The DayNight preference chooses which: 0, or no saved value, gives day, and any other
 * value gives night. The change is made on the referenced Material objects, so every renderer
 * sharing one of them is affected.
 */
using UnityEngine;

public class DayAndNightHandler : MonoBehaviour {

	public Bulding_Materials[] ref_bulding_materials; 

	[System.Serializable]
	public class Bulding_Materials{
		public Material ref_material;
		public Bulding_Textures ref_bulding_textures;

	}

	[System.Serializable]
	public class Bulding_Textures{
		public Texture day_Texture;
		public Texture night_Texture;
	}

	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt ("DayNight", 0) == 0) {
		
			for (int x = 0; x < ref_bulding_materials.Length; x++) {
				ref_bulding_materials [x].ref_material.mainTexture = ref_bulding_materials [x].ref_bulding_textures.day_Texture;
			}

		} else {
			for (int x = 0; x < ref_bulding_materials.Length; x++) {
				ref_bulding_materials [x].ref_material.mainTexture = ref_bulding_materials [x].ref_bulding_textures.night_Texture;
			}

		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
