/*
 * Rotates this object by left-mouse drag within clamped angles, yaw -30 to 30 and pitch -10 to 10
 * degrees. Angles are re-read on each press and folded into signed ranges so clamping works across
 * the 0/360 wrap.
 */
using UnityEngine;

public class rotate : MonoBehaviour {
public Camera MainCamera;
   public float turnSpeed = 4.0f;
   public float panSpeed  = 4.0f;
   public float zoomSpeed = 4.0F;
   
   private Vector3 mouseOrigin;
   private bool   isPanning;
   private bool   isRotating;
   private bool   isZooming;
   
   private bool   rotationLimit;
   private float rotationY;
   private float rotationX;
   
   void Start () {
   	
	   rotationX=transform.eulerAngles.x;
	   rotationY=transform.eulerAngles.y;
	    
	    // For example, a pitch of 355 becomes -5 while 15 stays 15; a yaw of 350 becomes -10.
	    if(rotationX>20){
	   	rotationX=rotationX-360;
	   }
	   
	    if(rotationY>180){
	   	rotationY=rotationY-360;
	   }
	   
	   

   }
   
   void Update () {
      if(Input.GetMouseButtonDown(0)){
         mouseOrigin = Input.mousePosition;
         isRotating = true;
         rotationX=transform.eulerAngles.x;
		   rotationY=transform.eulerAngles.y;
		     if(rotationX>20){
		   	rotationX=rotationX-360;
		   }
		   
		    if(rotationY>180){
		   	rotationY=rotationY-360;
		   }
		   
      }
      
      if(Input.GetMouseButtonDown(1)){
         mouseOrigin = Input.mousePosition;
         isPanning = true;
      }
      
      if(Input.GetMouseButtonDown(2)){
         mouseOrigin = Input.mousePosition;
         isZooming = true;
      }
      
      // disable movements on button release
      if (!Input.GetMouseButton(0)) isRotating=false;
      if (!Input.GetMouseButton(1)) isPanning=false;
      if (!Input.GetMouseButton(2)) isZooming=false;
      
      // rotate camera
      if (isRotating)
      {
         // The offset is measured from the press position, not the last frame, so holding the
         // mouse still away from it keeps adding rotation each frame: roughly half a screen width
         // to the right adds 0.5 × 4 = 2 degrees of yaw per frame until the clamp stops it.
         Vector3 pos = MainCamera.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
         rotationY += pos.x * turnSpeed;
		   rotationY=Mathf.Clamp(rotationY, -30, 30);
		   
         rotationX += -pos.y * turnSpeed;
		   rotationX=Mathf.Clamp(rotationX, -10, 10);
		   
         transform.localEulerAngles =  new Vector3(rotationX,rotationY  ,transform.localEulerAngles.z);
      }
      
      if (isPanning)
      {
      }
      
      if (isZooming)
      {
      }
       
   }
}
