/*
 * Declares a per-touch swipe record, plus a component holding swipe length, variance, timing and
 * touch fields.
 */
using UnityEngine;
 
public class TouchInfo{
    public Vector2 touchPosition;
    public bool swipeComplete;
    public float timeSwipeStarted;
      
}
      
public class SwipeDrag : MonoBehaviour {
      
   public  int swipeLength;
   public  int swipeVariance;
   public  float timeToSwipe;
            
    TouchInfo[] touchInfoArray;
    int activeTouch = -1;
}
