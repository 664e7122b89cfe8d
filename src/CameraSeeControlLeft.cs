/*
 * Reselects every frame which layers this camera renders, from the string codes sPlayMode and
 * isLoadingMovie that other code sets. Layer 0 is always included. Modes 1, 3 and 11 show layer 8,
 * mode 100 shows layer 12, and every other code shows layer 9. Layer 11 is added only in modes 10,
 * 11 and 12 when isLoadingMovie is not "0".
 */
using UnityEngine;

public class CameraSeeControlLeft : MonoBehaviour {
	
	
	[HideInInspector]
	public string sPlayMode;//0、播放中，1、读取视频中，2、播放完毕，3视频读取完毕，但没开始播放


	[HideInInspector]
	public string isLoadingMovie;
	
	
	// Use this for initialization
	void Start () {
	
	    // The start-up mask of layers 12 and 0 is the same one that mode 100 sets.
	    camera.cullingMask = 1<<12 | 1<<0;

	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(sPlayMode =="1"){
		
			if(isLoadingMovie=="0"){
			
				camera.cullingMask = 1<<8 | 1<<0 ;
				
			}else{
				camera.cullingMask = 1<<8 | 1<<0;
			}
		
		
		}else if(sPlayMode =="2"){
		
		
			if(isLoadingMovie=="0"){
			
				camera.cullingMask = 1<<9 | 1<<0 ;
				
			}else{
				camera.cullingMask = 1<<9 | 1<<0;
			}
		
		}else if(sPlayMode =="3"){
		
		
			if(isLoadingMovie=="0"){
			
				camera.cullingMask = 1<<8 | 1<<0;
				
			}else{
				camera.cullingMask = 1<<8 | 1<<0 ;
			}
		
		}else if(sPlayMode =="10"){
		
		
			if(isLoadingMovie=="0"){
			
				camera.cullingMask = 1<<9 | 1<<0 ;
				
			}else{
				camera.cullingMask = 1<<9|1<<11 | 1<<0;
			}
		
		}else if(sPlayMode =="11"){
		
		
			if(isLoadingMovie=="0"){
			
				camera.cullingMask = 1<<8 | 1<<0;
				
			}else{
				camera.cullingMask = 1<<8 | 1<<0 | 1<<11;
			}
		
		}else if(sPlayMode =="12"){
		
		
			if(isLoadingMovie=="0"){
			
				camera.cullingMask = 1<<9 | 1<<0 ;
				
			}else{
				camera.cullingMask = 1<<9 |1<<11 | 1<<0;
			}
		
		}else if(sPlayMode == "100"){
		
			camera.cullingMask =1<<12 | 1<<0 ;
		
		}else{
		
			if(isLoadingMovie=="0"){
			
				camera.cullingMask = 1<<9 | 1<<0;
				
			}else{
				camera.cullingMask = 1 << 9 | 1<<0 ;
			}
		
		
		}
		

	}
}
