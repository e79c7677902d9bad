/*
 * Applies the shared UI height offset, UICameraAdjustor.DeltaHeight, to every camera found in the
 * scene except the one named BGCamera.
 */
using UnityEngine;
public class CamUtilty{
    public CamUtilty(){}
    
    public static void AdjustScreen(){
    	Camera[] cameras=Object.FindObjectsOfType<Camera>();
    	for(int i=0,j=cameras.Length;i<j;i++){
			Camera cameraitem=cameras[i];
			if(cameraitem.gameObject.name.Equals("BGCamera")){
				continue;
			}
			cameraitem.AdjustScreen(UICameraAdjustor.DeltaHeight);
		}
    }
}
