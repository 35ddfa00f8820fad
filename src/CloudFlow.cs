/*
 * Scrolls the renderer's main texture sideways, its offset growing with game time.
 */
using UnityEngine;

public class CloudFlow : MonoBehaviour {

	public float m_SpeedU = 0.1f;
	 
	void Update()
	{
		float offsetU = Time.time * m_SpeedU;
		
		if(renderer)
		{
			renderer.material.mainTextureOffset = new Vector2(offsetU, 0);
		}
	}
}
