/*
 * Runs this cooking scene as a chain of DOTween callbacks. Start animates Plate1 and then hands
 * off to HidePlate, which drops the spoon and starts the bar through MoveBarActive, FirstMove,
 * SecondMove and thirdMove. SecondMove restyles the chosen set's four items and later shows the
 * pan button. PanBarClickActivate stops the bar and makes the items draggable with SpoonDrag,
 * whose drop calls InToPlate. The chosen shape and the drop counter live on GameManager.Instance.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Scene6 : MonoBehaviour
{
		/// <summary>
		/// One set per shape, indexed by i_itemShapeSelcet - 1, so shape 1 uses element 0; the
		/// loops below read children 0 to 3 of the set.
		/// </summary>
		public GameObject[] CheckenItemSet;

		public GameObject MoveBar;
		public GameObject PanBtn;
		public GameObject colliderActive;
		public  GameObject pan1;
		public  GameObject pan2;
	
		private bool b_timeStart;
		private float time = 5;
		private int change;

	
		// Use this for initialization
		void Start ()
		{
				CheckenItemSet [GameManager.Instance.i_itemShapeSelcet - 1].SetActive (true);
				// Plate1's tweens are ordered only by their delays: a move at 1 s, a second move
				// at 2 s, and a rotation at 3 s. HidePlate therefore runs about 3.4 s after Start.
				GameObject.Find ("Plate1").transform.DOMove (new Vector3 (2.696307f, 1.344396f, 0), 0.5f, false).SetEase (Ease.OutBack).SetDelay (1f);
				GameObject.Find ("Plate1").transform.DOMove (new Vector3 (1.73f, 0.96f, 0), 0.5f, false).SetEase (Ease.OutBack).SetDelay (2f);
				GameObject.Find ("Plate1").transform.DORotate (new Vector3 (0, 0, 75f), 0.4f, RotateMode.Fast).SetEase (Ease.OutBack).SetDelay (3f).OnComplete (HidePlate);
				MoveBar.SetActive (false);
				PanBtn.SetActive (false);
				// Reset to 1 so that the first item InToPlate receives takes the first plate slot.
				GameManager.Instance.I_itemCount = 1;
		AdsHandler.Instance.ShowChartboost ();
	
		}

	
		void HidePlate ()
		{

			GameObject.Find ("Plate1").GetComponent<tk2dSprite> ().enabled = false;
			GameObject.Find ("Plate1").GetComponent<MeshRenderer> ().enabled = false;
			GameObject.Find ("Plate1").GetComponent<BoxCollider2D> ().enabled = false;
			GameObject.Find ("Spoon").transform.DOLocalMoveY (-0.7f, 0.5f, false).SetEase (Ease.OutBack).SetDelay (1).OnComplete (MoveBarActive);
			colliderActive.SetActive (true);
		}

		void MoveBarActive ()
		{
				MoveBar.SetActive (true);
				b_timeStart = true;
			FirstMove();

		}

		// Update is called once per frame
		void Update ()
		{
	
		}

		void FirstMove ()
		{
			// The bar moves in three linear legs chained through OnComplete: to x -0.77 in 4 s,
			// then to 1.053 in 12 s, then to 1.8 in 4 s.
			GameObject.Find ("Barmover").transform.DOLocalMoveX (-.77f, 4f, false).SetEase (Ease.Linear).OnComplete (SecondMove);
			Debug.Log("FirstMove");
		}


		void SecondMove ()
		{
			GameObject.Find ("Barmover").transform.DOLocalMoveX (1.053f, 12f, false).SetEase (Ease.Linear).OnComplete (thirdMove);
			Debug.Log("SecondMove");
		for (int i=0; i<4; i++) {
			ChangeSprite (CheckenItemSet [GameManager.Instance.i_itemShapeSelcet - 1].transform.GetChild (i).gameObject);
		}
		StartCoroutine (BarBtnActive ());
		}

		void thirdMove ()
		{
			GameObject.Find ("Barmover").transform.DOLocalMoveX (1.8f, 4f, false).SetEase (Ease.Linear);
			Debug.Log("thirdMove");
		}

	void ChangeSprite (GameObject sp)
		{ 
		
				// Shapes other than 3 and 4 get a single sprite. For example, shape 2 gives
				// Item-2-1DF, which fades in from alpha 0. Shapes 3 and 4 take each name from the
				// child at index change, so four calls walk children 0 to 3. This class never
				// resets change, so any later call uses Item-<shape>-3DF.
				if (GameManager.Instance.i_itemShapeSelcet != 3 && GameManager.Instance.i_itemShapeSelcet != 4) {
						sp.GetComponent<tk2dSprite> ().SetSprite ("Item-" + GameManager.Instance.i_itemShapeSelcet + "-1DF");
						sp.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
						StartCoroutine (AlphaUp (sp));
				} else if (change < 4) {
						GameManager.Instance.itemName = CheckenItemSet [GameManager.Instance.i_itemShapeSelcet - 1].transform.GetChild (change).gameObject.name;

						sp.GetComponent<tk2dSprite> ().SetSprite ("Item-" + GameManager.Instance.i_itemShapeSelcet + "-" + GameManager.Instance.itemName + "DF");
						change++;
				} else {
				
						sp.GetComponent<tk2dSprite> ().SetSprite ("Item-" + GameManager.Instance.i_itemShapeSelcet + "-3DF");
				}
		
		}
	
		IEnumerator AlphaUp (GameObject sp)
		{
				// Alpha rises by 0.01 per step, about 100 steps from 0 to 1. Each WaitForSeconds
				// yields for at least one frame, so the fade takes roughly 100 frames.
				float i = 0f;
	
				while (i < 1f) {					
						sp.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, i);
						yield return new WaitForSeconds (0.0001f); 
						i += 0.01f;
				}
	
		}
	
		IEnumerator BarBtnActive ()
		{
				// Runs 3 s after SecondMove, while the 12 s bar leg is still moving.
				yield return new WaitForSeconds (3);
				PanBtn.SetActive (true);
				GameObject.Find("Hint").transform.position=new Vector3(6.3f,0,0);
				GameObject.Find ("Hint").transform.DOLocalMoveY (-.7f, 1f, false).SetLoops (3, LoopType.Restart);
			
		}
	
		void PanBarClickActivate ()
		{
				// Pausing Barmover also holds back its OnComplete, so thirdMove does not run while
				// the bar is paused.
				GameObject.Find ("Barmover").transform.DOPause ();
				GameObject.Find ("Hint").transform.DOPause ();
				GameObject.Find("Hint").transform.position=new Vector3(-1.43119f,0.5156202f,0);
				GameObject.Find("Hint").transform.DOLocalMove(new Vector3(2.732307f,3.369631f,0), 1f, false).SetLoops(3, LoopType.Restart);
				MoveBar.SetActive (false);
				GameObject.Find ("Spoon").transform.DOLocalMoveY (-15.7f, 0.5f, false).SetEase (Ease.OutBack);
				GameObject.Find ("Plate2").transform.DOMove (new Vector3 (2.696307f, 1.344396f, 0), 0.5f, false).SetEase (Ease.OutBack).SetDelay (1f);

						for (int i = 0; i<4; i++) {
								// Dropping Rigidbody2D stops physics from moving the item.
								// SpoonDrag makes it draggable, and sorting order 13 raises its
								// draw order.
								Destroy (CheckenItemSet [GameManager.Instance.i_itemShapeSelcet - 1].transform.GetChild (i).gameObject.GetComponent<Rigidbody2D> ());
								CheckenItemSet [GameManager.Instance.i_itemShapeSelcet - 1].transform.GetChild (i).gameObject.AddComponent<SpoonDrag> ();
							 	CheckenItemSet [GameManager.Instance.i_itemShapeSelcet - 1].transform.GetChild (i).gameObject.GetComponent<Renderer> ().sortingOrder=13;
						}
				PanBtn.GetComponent<tk2dButton>().enabled=false;
		pan1.SetActive(false);
		pan2.SetActive(true);
		}
	
		/// <summary>
		/// Reparents the item to Plate2 and slides it to a slot chosen by I_itemCount. Counts 1 to
		/// 4 map to fixed local positions, and count 4 also calls NextBtnCall. A count above 4
		/// matches no slot, so the item only rotates.
		/// </summary>
		public void InToPlate (GameObject obj)
		{
		GameObject.Find("Hint").transform.DOMove (new Vector3 (-23.564758f,-0.5309349f,0), 0.5f, false).SetEase (Ease.OutBack).SetDelay (1f);			
				obj.transform.SetParent ((GameObject.Find ("Plate2")).transform);
				if (GameManager.Instance.I_itemCount == 1) {
						obj.transform.DOLocalMove (new Vector3 (0.5141051f, 0.4786224f, 0), 1f, false);
				} else if (GameManager.Instance.I_itemCount == 2) {
						obj.transform.DOLocalMove (new Vector3 (0.06612945f, 0.4285553f, 0), 1f, false);
				} else if (GameManager.Instance.I_itemCount == 3) {
						obj.transform.DOLocalMove (new Vector3 (0.3771746f, 0f, 0), 1f, false);
				} else if (GameManager.Instance.I_itemCount == 4) {
						obj.transform.DOLocalMove (new Vector3 (-0.5477901f, 0.1509392f, 0), 1f, false);
						NextBtnCall ();
				}
				Debug.Log (""+GameManager.Instance.I_itemCount);
				obj.transform.DOLocalRotate (new Vector3 (0, 0, -25f), 1f, RotateMode.Fast);
				GameManager.Instance.I_itemCount++;
				
		}

		void NextBtnCall ()
		{
				// Brings in the next button, plays the eight Party particle systems, and plays the
				// horn sound.
				GameObject.Find ("NextBtn").transform.DOMove (new Vector3 (3.83f, -2.01f, 1), 1f, false);
				GameObject.Find ("PartyR1").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("PartyR2").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("PartyR3").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("PartyR4").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("PartyL1").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("PartyL2").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("PartyL3").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("PartyL4").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("PartyHorn").GetComponent<AudioSource>().Play(); 
		}

		void Nextlevel ()
		{
		// Loads the scene whose build index follows the current one.
		Application.LoadLevel(Application.loadedLevel + 1);
		}
}
