// Stand-in for the NGUI widgets the scripts use: components that hold what they show.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISlider : MonoBehaviour {
	public float value;
}

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
}
