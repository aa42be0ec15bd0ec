/*
 * Runs the drink-and-sauce choice. DrinksSelect and SouceSelect fly a fresh copy of the picked
 * prefab to its spot. When it lands, they swap the sprite on the fixed display objects and destroy
 * the copy, and each pick brings in NextBar. NextBar changes to Bar2 and retargets the same button
 * to NextBar2. NextBar2 adds the eating scripts and shows ButtonSet 5 s later.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Scene7 : MonoBehaviour {
	
	public GameObject[] CheckenItemSet;
	public GameObject[] Drink;
	public GameObject[] Souce;
	private GameObject drink;
	private int drinkCount;
	private GameObject Souces;
	private int souceCount;

	// Use this for initialization
	void Start () {
		CheckenItemSet[GameManager.Instance.i_itemShapeSelcet -1].SetActive(true);
		GameObject.Find("Bar1").transform.DOMoveX(0,1).SetEase(Ease.OutBounce);
	AdsHandler.Instance.InitializeAdmobInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void DrinksSelect(int Select)
	{
		 // Select is 1-based, so 2 instantiates Drink[1]. The callback captures the local copy, so
		 // each finished tween destroys its own clone even after a later pick has reassigned
		 // drink.
		 drink=Instantiate(Drink[Select-1]);
		GameObject copy = drink;
		drink.transform.SetParent(GameObject.Find("DrinksCollection").transform);
		 drink.transform.DOMove(new Vector3(-4.047695f,-.522067f,0),1).SetEase(Ease.OutBounce).OnComplete(() => { ChangeDrink(Select, copy); });
		drink.transform.DOScale(new Vector3(1, 1, 1), 1).SetEase(Ease.InOutBack);
		GameObject.Find("Pick").GetComponent<AudioSource>().Play();
	
		drinkCount ++;
		// From the second pick on, the current Drinks display jumps to x -6.35 at once (duration
		// 0). ChangeDrink brings it back with the new sprite.
		if(drinkCount > 1)
		{
			GameObject.Find("Drinks").transform.DOMove(new Vector3(-6.35f,-.522067f,0),0);
		}

	}

	void ChangeDrink(int num, GameObject copy)
	{

		Destroy(copy,0.1f);
		GameObject.Find("Drinks").GetComponent<tk2dSprite>().SetSprite("drink-"+num);
		GameObject.Find("Drinks").transform.DOMove(new Vector3(-4.047695f,-.522067f,0),0);
		StartCoroutine(NextBtnCall());
	}

	void NextBar()
	{
		GameObject.Find("Bar1").transform.DOMoveX(-10,1).SetEase(Ease.Linear);
		GameObject.Find("Bar2").transform.DOMoveX(0,1).SetEase(Ease.OutBack).SetDelay(1f);
		GameObject.Find("NextBar").transform.DOMoveX(10,.5f).SetEase(Ease.Linear);
		// Renames the button's ActionDown message, so the next press on NextBar runs NextBar2
		// instead.
		GameObject.Find("NextBar").GetComponent<tk2dButton>().ActionDown ="NextBar2";
		GameObject.Find("Pick").GetComponent<AudioSource>().Play();

	}

	void NextBar2()
	{
		GameObject.Find("Bar2").transform.DOMoveX(10,1).SetEase(Ease.OutBack).SetDelay(1f);
		GameObject.Find("NextBar").transform.DOMoveX(10,.5f).SetEase(Ease.Linear);
		GameObject.Find("TapToEat").transform.DOMoveY(1.56f,1).SetEase(Ease.OutBack).SetDelay(1f);
		GameObject.Find("Bg (1)").AddComponent<FinalScene>();
		GameObject.Find("Bg (1)").AddComponent<EatScript>();
		GameObject.Find("Pick").GetComponent<AudioSource>().Play();
		StartCoroutine(FinalBtn());
	}

	void SouceSelect(int Select)
	{
		Souces=Instantiate(Souce[Select-1]);
		GameObject copy = Souces;
		Souces.transform.SetParent(GameObject.Find("SoucesCollection").transform);
		Souces.transform.DOMove(new Vector3(3.557075f,-2.019976f,0),1).SetEase(Ease.OutBounce).OnComplete(() => { ChangeSouces(Select, copy); });
		Souces.transform.DOScale(new Vector3(1, 1, 1), 1).SetEase(Ease.InOutBack);
		GameObject.Find("Pick").GetComponent<AudioSource>().Play();

		souceCount ++;
		if(souceCount > 1)
		{
			// The two sauce displays always move and change sprite together.
			GameObject.Find("Souceag").transform.DOMove(new Vector3(6.78f,-2.019976f,0),0);
			GameObject.Find("Souceag2").transform.DOMove(new Vector3(6.78f,-2.019976f,0),0);
		}
		
	}
	
	void ChangeSouces(int num, GameObject copy)
	{
		
		Destroy(copy,0.1f);
		GameObject.Find("Souceag").GetComponent<tk2dSprite>().SetSprite("souce-"+ num);
		GameObject.Find("Souceag2").GetComponent<tk2dSprite>().SetSprite("souce-"+ num);
		GameObject.Find("Souceag").transform.DOMove(new Vector3(3.557075f,-2.019976f,0),0);
		GameObject.Find("Souceag2").transform.DOMove(new Vector3(3.557075f,-2.019976f,0),0);
		StartCoroutine(NextBtnCall());
	}


	IEnumerator NextBtnCall()
	{
		yield return new WaitForSeconds(.1f);
		GameObject.Find("NextBar").transform.DOMoveX(3.56f,.5f).SetEase(Ease.OutBack);

	}

	IEnumerator FinalBtn()
	{
		// ButtonSet slides in to x 9 five seconds after NextBar2 starts it.
		yield return new WaitForSeconds(5);
		GameObject.Find("ButtonSet").transform.DOMoveX(9f,.5f).SetEase(Ease.OutBack);
		
	}
}
