/*
 * Counts a text mesh down from 99, then shows Lives as two digits.
 */
using UnityEngine;

public class LivesCounter : MonoBehaviour {

	public float WindDownEffect = 99;
	public int Lives;

	void Start () {

	}

	void Update () {
		if(WindDownEffect > 0){
			// Falls at (99 - Lives)/3.5 per second, so with Lives at 99 it never ends.
			WindDownEffect -= (99 - Lives) * (Time.deltaTime/3.5f);
			(gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text = WindDownEffect.ToString("00") ;
		}
		else
			(gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text = Lives.ToString("00") ;
	}
}
