/*
 * Penalises the local player's car for crossing stop or one-way markers against their direction,
 * and advances the GPS route at route points. Each effect applies only when the root EffectsBody
 * reports isMine.
 */
using UnityEngine;

public class BodyTrigger : MonoBehaviour {
	
	EffectsBody effectsBody;
	
	void Start () {
		effectsBody = transform.root.GetComponent<EffectsBody>();
	}
	void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "StopObj"){
			// A dot product below -0.25 means the marker faces against the car by more than about
			// 104 degrees.
			if(Vector3.Dot (other.transform.forward, transform.forward) < -0.25f){
				RedLightPass();
			}
		}else if(other.gameObject.name == "WayObj"){
			if(Vector3.Dot (other.transform.forward, transform.forward) < -0.25f){
				WrongWay();
			}
		}else if (other.gameObject.tag == "gpsPoint"){
			GpsPoint();
		}
	}

	void RedLightPass(){
		if(effectsBody.isMine){
			MnDebug.Log("RedLightPass");
			Singleton<MnLevel>.ins.penalty++;
		}
	}
	void WrongWay(){
		if(effectsBody.isMine){
			MnDebug.Log("WrongWay");
			Singleton<MnLevel>.ins.penalty++;
		}
	}

	void GpsPoint(){
		if(effectsBody.isMine){
			MnDebug.Log ("PointGPS");
			Singleton<MnGPS>.ins.NextPoint();
		}
	}
}
