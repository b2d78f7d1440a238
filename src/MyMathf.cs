/*
 * Range and angle helpers for floats and 2D points.
 */
using UnityEngine;

public static class MyMathf{
	/// <summary>
	/// Maps piecewise around a neutral point: inputs above defValue go from defOutput to maxOutput,
	/// and inputs below go from minOutput to defOutput, with t clamped by Mathf.Lerp. Example: def
	/// 0→1 and max 1→2 give 1.5 for input 0.5.
	/// </summary>
	public static float Normalize(float defOutput,float minOutput,float maxOutput,float defValue, float minInput,float maxInput, float input){
		
		if(input==defValue){
			return defOutput;
		}
		else if(input>defValue){
			minInput=defValue;
			minOutput=defOutput;
		}
		else{
			maxInput=defValue;
			maxOutput=defOutput;
		}
		return Mathf.Lerp(minOutput,maxOutput,(input-minInput)/(maxInput-minInput));
	}
	
	public static float Normalize(float minOutput,float maxOutput,float minInput,float maxInput, float input){
		return Mathf.Lerp(minOutput,maxOutput,(input-minInput)/(maxInput-minInput));
	}

	public static float ClampAngle(float angle, float min, float max) {
		// The remainder keeps the sign, so -370 becomes -10.
		angle = angle %360; 
		
		return Mathf.Clamp(angle, min, max);
	} 
	
	
	public static float Angle180(Vector2 center, Vector2 target){
		float k =Vector2.Angle( Vector2.right,target - center );
		if(center.y > target.y){
			// Vector2.Angle is unsigned; negating it when target is below center gives -180..180.
			k =-k;
		}
		return k;
	}
	
	// 0 ==> 0, 180 ==> 180, 359 => 359
	public static float Angle360(Vector2 center, Vector2 target){
		float k =Vector2.Angle( Vector2.right,target - center );
		if(center.y > target.y){
			k =360-k;
		}
		return k;
	}
	
	public static float DeltaAngle( float prevAngle, float curAngle){
		float dif= curAngle-prevAngle;
		if (dif > 180){
			// Example: from 350 to 10 gives -340, which wraps to 20.
			dif -= 360;
        }else if (dif < -180){
			dif += 360;
        }
		return dif;
	}
}
