/*
 * Runs a dipping-and-plating scene. Start activates the item set chosen in GameManager, tweens the
 * props in and sets up ads. DipItem lowers an item into the dip with three staggered tweens. Their
 * callbacks swap the sprite to its dipped version and then make the item draggable. InToPlate
 * moves each item to the plate and places it in one of four slots chosen by GameManager's item
 * counter. The fourth item brings up the next button and the celebration.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Advertisements;

public class Scene4 : MonoBehaviour {

	public GameObject[] CheckenItemSet;
	private Color myColor = Color.white; 

	void Start () 
	{
		// The selection is 1-based, so a value of 1 activates element 0. A value of 0, or one
		// larger than the array, throws IndexOutOfRangeException.
		CheckenItemSet[GameManager.Instance.i_itemShapeSelcet-1].SetActive(true);

		GameObject.Find("Plate").transform.DOMove(new Vector3(3.39f,-2.123016f,0), 0.5f).SetEase(Ease.OutBack);
		GameObject.Find("Tray").transform.DOMove(new Vector3(-3.01281f,-1.935691f,0), 0.5f).SetEase(Ease.OutBack).SetDelay(0.5f);
		GameObject.Find("Bag3").transform.DOMove(new Vector3(1.149975f,0.1300724f,0), 0.5f).SetEase(Ease.OutBack).SetDelay(1.0f);
		GameObject.Find("Bag4").transform.DOMove(new Vector3(3.205034f,0.1340485f,0), 0.5f).SetEase(Ease.OutBack).SetDelay(1.5f);
		GameObject.Find("Mixer").transform.DOMove(new Vector3(2.696307f,1.344396f,0), 0.5f).SetEase(Ease.OutBack).SetDelay(2.0f);
		GameObject.Find("Hint").transform.DOMove(new Vector3(-3.564759f,-0.5309349f,0), 0.5f).SetEase(Ease.OutBack).SetDelay(2.5f);

		GameManager.Instance.b_Dip = false;

		AdsHandler.Instance.InitializeAdmobInterstitial();
		LoadAds();
	}

	void LoadAds()
	{
		// Unity Ads starts only on supported platforms, and the isInitialized check stops a
		// reloaded scene from starting it again.
		if (Advertisement.isSupported) 
		{
			if (!Advertisement.isInitialized)
				Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		}
	}

	void Update () 
	{
	
	}

	public void DipItem(GameObject obj)
	{
		// The three tweens run from 0, 1 and 3 seconds. The item rises to y 1.05, sinks to -0.5 by
		// 2 seconds, where the sprite swaps, waits, then rises to 1.15 by 4 seconds, when drag is
		// added. The sound starts at 1.3 seconds, while the item is sinking.
		obj.transform.DOLocalMove(new Vector3(0,1.05f,0),1.0f);	
		obj.transform.DOLocalMove(new Vector3(0,-0.5f,0),1.0f).SetDelay(1f).OnComplete(()=>ChangeSprite(obj));
		obj.transform.DOLocalMove(new Vector3(0,1.15f,0),1.0f).SetDelay(3f).OnComplete(()=>AddDrag(obj));
		GameObject.Find("Dip").GetComponent<AudioSource>().PlayDelayed(1.3f);
	}

	void ChangeSprite(GameObject sp)
	{
		// Shapes 3 and 4 have a sprite for each object, named with the object's name. For example,
		// shape 3 on object "A" gives "Item-3-AD", while shape 2 gives "Item-2-1D".
		if(GameManager.Instance.i_itemShapeSelcet != 3 && GameManager.Instance.i_itemShapeSelcet != 4)
			sp.GetComponent<tk2dSprite>().SetSprite("Item-"+GameManager.Instance.i_itemShapeSelcet+"-1D");
		else
		{
			GameManager.Instance.itemName = sp.name;
			sp.GetComponent<tk2dSprite>().SetSprite("Item-"+GameManager.Instance.i_itemShapeSelcet+"-"+GameManager.Instance.itemName+"D");
			Debug.Log("ok change");
		}
	}

	void AddDrag(GameObject subj)
	{
		subj.AddComponent<Drag>();
		GameObject.Find("Hint").transform.DOMove(new Vector3(0,0.2956044f,0),0.5f).SetEase(Ease.OutBack);
	}


	public void InToPlate(GameObject obj)
	{

		// The item is parented to the plate first, so the local positions below are relative to
		// the plate.
		obj.transform.SetParent(GameObject.Find("Plate").transform);

		// Counts 1 to 4 fill slots from right to left at x 0.74, 0.26, -0.24 and -0.74. Any other
		// count leaves the item where it is, though it is still rotated and counted.
		if(GameManager.Instance.I_itemCount == 1)
		{
			obj.transform.DOLocalMove(new Vector3(0.74f,0.2192005f,0),1.0f);	
			GameObject.Find("Hint").transform.DOMove(new Vector3(-3.564759f,-0.5309349f,0), 0.5f).SetEase(Ease.OutBack).SetDelay(1.0f);
		}
		else if(GameManager.Instance.I_itemCount == 2)
		{
			obj.transform.DOLocalMove(new Vector3(0.26f,0.2192005f,0),1.0f);	
			GameObject.Find("Hint").transform.DOMove(new Vector3(-3.564759f,-0.5309349f,0), 0.5f).SetEase(Ease.OutBack).SetDelay(1.0f);
		}
		else if(GameManager.Instance.I_itemCount == 3)
		{
			obj.transform.DOLocalMove(new Vector3(-0.24f,0.2192005f,0),1.0f);	
			GameObject.Find("Hint").transform.DOMove(new Vector3(-3.564759f,-0.5309349f,0), 0.5f).SetEase(Ease.OutBack).SetDelay(1.0f);
		}
		else if(GameManager.Instance.I_itemCount == 4)
		{
			obj.transform.DOLocalMove(new Vector3(-0.74f,0.2192005f,0),1.0f);	
			NextBtnCall();
		}

		obj.transform.DOLocalRotate(new Vector3(0,0,-25),1.0f);
		// Incrementing after placement sends the next item to the next slot.
		GameManager.Instance.I_itemCount++;
	}

	void NextBtnCall()
	{
		GameObject.Find("NextBtn").transform.DOMove(new Vector3(3.83f,-2.01f,1), 1f);
		GameObject.Find("PartyR1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("PartyR2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("PartyR3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("PartyR4").GetComponent<ParticleSystem>().Play();
		
		GameObject.Find("PartyL1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("PartyL2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("PartyL3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("PartyL4").GetComponent<ParticleSystem>().Play();
		GameObject.Find("PartyHorn").GetComponent<AudioSource>().Play();
	}

	void Nextlevel()
	{
		// Unlike Scene3's Nextlevel, this one shows no interstitial.
		Application.LoadLevel(Application.loadedLevel + 1);

	}
}
