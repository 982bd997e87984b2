using UnityEngine;

public class Event : MonoBehaviour {
	public int id;
	public bool rep;
	public bool lance;
	
	public void setEvent(int id, bool rep){
		this.id=id;
		this.rep=rep;
	}
	// A one-shot event runs once, and marks its trigger done so it no longer starts it.
	public void Launch(int i){
		if(!rep && lance){
			return;
		}
		lance=true;
		TriggerEvent trig=GameObject.Find("trigEvent"+i).GetComponent<TriggerEvent>();
		trig.done=!rep;
		if(trig.animPnjHd!=null){
			trig.animPnjHd.Play();
		}
		if(trig.animBulleParle!=null){
			trig.animBulleParle.Play();
		}
	}
}
