/*
 * A Unity component whose Inspector-editable array pairs string keys with textures.
 */
using UnityEngine;

public class TestEditor : MonoBehaviour {

	[System.Serializable]
	public class TextureMapper {
		public string key;
		public Texture2D texture;
	}

	public TextureMapper[] textures;

	// Use this for initialization
	void Start () {
	
	}
	
}
