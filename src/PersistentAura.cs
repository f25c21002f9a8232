using UnityEngine;

public class PersistentAura : MonoBehaviour
{
	// Use this for initialization
	public void Start () {
		// With more than one Aura-tagged object present, this object is destroyed; otherwise it
		// survives scene loads.
		if(GameObject.FindGameObjectsWithTag("Aura").Length > 1)
			Object.Destroy(this.gameObject);
		else Object.DontDestroyOnLoad(this.gameObject);	}
	
	public void OnLevelWasLoaded (int level) {
	}
	
	public void Main () {
	}
}
