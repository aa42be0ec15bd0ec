/*
 * Counts eggs broken by trigger hits. Each hit grows the matching EggL marker and asks Scene3
 * either for the next egg or, after the last one, for the mixer.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class TriggerCheck : MonoBehaviour {

	private bool isDestroy;

	void OnTriggerEnter(Collider Colid)
	{
		Destroy(Colid.gameObject,1f);
		Destroy(Colid.gameObject.transform.parent.gameObject,1f);

		// isDestroy stays latched for 3 s, so other hits in that time only destroy objects. For
		// example, count 4 shows EggL4 and calls MixerCall.
		if(!isDestroy )
		{
			isDestroy=true;
			if(GameManager.Instance.i_eggBreakCount <4)
			{
				GameObject.Find("EggL"+GameManager.Instance.i_eggBreakCount).transform.DOScale(new Vector3(1,1,1),1);
				GameManager.Instance.i_eggBreakCount++;
				GameObject.Find("Scene3").GetComponent<Scene3>().AddDragToEgg();
				StartCoroutine(AgainFalse());
			}else{
				Debug.Log("done");
				GameObject.Find("EggL"+GameManager.Instance.i_eggBreakCount).transform.DOScale(new Vector3(1,1,1),1);
				GameManager.Instance.i_eggBreakCount++;
				GameObject.Find("Scene3").GetComponent<Scene3>().MixerCall();
			}
		}
	}

	IEnumerator AgainFalse()
	{
		yield return new WaitForSeconds(3);
		isDestroy=false;
	}
}
