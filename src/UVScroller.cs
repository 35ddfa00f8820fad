using UnityEngine;

public class UVScroller : MonoBehaviour
{
	public int rowNumber; //Row number and coloum Number is use for Tiling Fine effect  
	public int colNumber; //Total Row and Coloum  
	public int colCount = 4; 
	public int rowCount = 4; 
	public int totalCells = 16;
  	public int FrameRate  = 30;
  	public Vector2 scale = Vector2.one;
  	public float fIndex = 0.0f;
	public int _Repeats;
	public int _RepeatsMax;
  
  // Change this to scroll other textures 
  public string _Texture = "_MainTex";
  
  //Set to False if you do not want looping 
  public bool _LoopForever = true;

  Vector2 offset = Vector2.zero;

  // Use this for initialization
  void Start () 
  {
    rowNumber = 0; 
    colNumber = 0;
    offset = Vector2.zero;
    fIndex = 0.0f;
	_Repeats = _RepeatsMax;
  }
  
  void OnEnable()
  {
    rowNumber = 0; 
    colNumber = 0;
    offset = Vector2.zero;
    fIndex = 0.0f;
	_Repeats = _RepeatsMax;
	// Re-enabling restarts the cycle and shows the object again.
	renderer.enabled = true;
  }
  
  // Update is called once per frame
  void Update () 
  {
    fIndex += Time.deltaTime * FrameRate;

    //Restart the animation once all cells have been shown
    if (fIndex > totalCells)
    { 
      fIndex = 0.0f;

      if (!_LoopForever)
      {
		  _Repeats--;
		  // The object is hidden only once the count drops below zero, so _RepeatsMax 2 shows
		  // three full passes.
		  if (_Repeats < 0)
		  gameObject.renderer.enabled = false;
      }
    }

    int index = (int)fIndex;
    Vector2 size = new Vector2((scale.x/colCount), (scale.y/rowCount));

    //Split into horizontal and vertical index  
    float uIndex = index % colCount;
    float vIndex = index / colCount;

    // V counts from the top, so the first row sits at 1 - size.y. A 4x4 grid with scale 1 at index
    // 5 gives offset (0.25, 0.5).
    offset = new Vector2((uIndex + colNumber) * size.x , (1.0f - size.y) - (vIndex + rowNumber) * size.y);

    renderer.material.SetTextureOffset(_Texture, offset);
    renderer.material.SetTextureScale(_Texture, size);
  }
}
