using UnityEngine;

/// <summary>
/// Drag-to-rotate camera for the left mouse button.
/// </summary>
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
   private float rotationZ;
   private float rotationY;
   
   void Start () {
   	
	   // The x angle is stored as rotationY and the y angle as rotationZ.
	   rotationY=transform.eulerAngles.x;
	   rotationZ=transform.eulerAngles.y;
	    
	    // Euler angles read back as 0 to 360; 350 becomes -10 so the clamps below work.
	    if(rotationY>20){
	   	rotationY=rotationY-360;
	   }
	   
	    if(rotationZ>180){
	   	rotationZ=rotationZ-360;
	   }
	   
	   

   }
   
   void Update () {
      if(Input.GetMouseButtonDown(0)){
         mouseOrigin = Input.mousePosition;
         isRotating = true;
         // Re-reads the angles on each press so dragging continues from the current pose.
         rotationY=transform.eulerAngles.x;
		   rotationZ=transform.eulerAngles.y;
		     if(rotationY>20){
		   	rotationY=rotationY-360;
		   }
		   
		    if(rotationZ>180){
		   	rotationZ=rotationZ-360;
		   }
		   
      }
      
      // Right and middle buttons only set flags; their blocks do nothing.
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
         // The drag is turned into a viewport fraction, so the same gesture turns alike at any
         // resolution.
         Vector3 pos = MainCamera.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
         rotationZ += pos.x * turnSpeed;
		   // Yaw stays within ±30 degrees.
		   rotationZ=Mathf.Clamp(rotationZ, -30, 30);
		   
         rotationY += -pos.y * turnSpeed;
		   // Pitch stays within ±10 degrees.
		   rotationY=Mathf.Clamp(rotationY, -10, 10);
		   
         transform.localEulerAngles =  new Vector3(rotationY,rotationZ  ,transform.localEulerAngles.z);
      }
      
      if (isPanning)
      {
      }
      
      if (isZooming)
      {
      }
       
   }
}
