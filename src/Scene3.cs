/*
 * Runs an egg-cracking and mixing scene as a chain of DOTween animations. Start tweens the props
 * in one after another, and the mixer's completion callback makes the current egg draggable.
 * EggBreakAnim then starts a chain of OnComplete callbacks: tilt, hop, drop into the bowl, crack,
 * then add physics. MixerCall, Mixing and MixerBack are public steps that bring the mixer in, show
 * the mixed layers and return the mixer with a celebration. GameObjects are found by name, and the
 * egg names come from GameManager's egg-break counter, which Start resets.
 */
using UnityEngine;
using DG.Tweening;

public class Scene3 : MonoBehaviour {

	public Vector3[] path;

	void Start () 
	{
		// The delays of 0, 0.5, 1.0, 1.5 and 2.0 seconds start each 0.5-second tween as the
		// previous one ends. The mixer arrives at 2.5 seconds, and only then does AddDragToEgg
		// run.
		GameObject.Find("Bag1").transform.DOMove(new Vector3(-4.214812f,-1.404937f,0), 0.5f).SetEase(Ease.OutBack);
		GameObject.Find("Bag2").transform.DOMove(new Vector3(-3.01281f,-1.935691f,0), 0.5f).SetEase(Ease.OutBack).SetDelay(0.5f);
		GameObject.Find("Bag3").transform.DOMove(new Vector3(1.149975f,0.1300724f,0), 0.5f).SetEase(Ease.OutBack).SetDelay(1.0f);
		GameObject.Find("Bag4").transform.DOMove(new Vector3(3.205034f,0.1340485f,0), 0.5f).SetEase(Ease.OutBack).SetDelay(1.5f);
		GameObject.Find("Mixer").transform.DOMove(new Vector3(2.696307f,1.344396f,0), 0.5f).SetEase(Ease.OutBack).SetDelay(2.0f).OnComplete(AddDragToEgg);

		// With both counters at 1, AddDragToEgg, EggBreak and AddBody look up "Egg1" and
		// "EggBreak1". Scene4 expects I_itemCount to be 1 when it starts.
		GameManager.Instance.i_eggBreakCount = 1;
		GameManager.Instance.I_itemCount = 1;
	}

	void Update () 
	{
	}

	public void AddDragToEgg()
	{
		GameObject.Find("Hint").transform.DOMove(new Vector3(-2.882036f,0.9195091f,0), 0.5f).SetEase(Ease.OutBack);
		// The name comes from the counter, so a count of 1 gives "Egg1". Find returns null if no
		// active object has that name, and AddComponent would then throw.
		GameObject.Find("Egg" + GameManager.Instance.i_eggBreakCount).AddComponent<Drag>();
	}

	public void EggBreakAnim(GameObject obj)
	{
		obj.transform.position = new Vector3(2.587234f,-1.204187f,0);
		// The egg snaps to a fixed spot and tilts to 110 degrees over 0.5 seconds before EggJump
		// starts.
		obj.transform.DORotate(new Vector3(0,0,110),0.5f).SetEase(Ease.OutBack).OnComplete(()=>EggJump(obj));
	}

	void EggJump(GameObject obj)
	{
		// Three 0.3-second loops give 0.9 seconds of hopping. The second move is delayed 2.0
		// seconds, so it starts after the hops have ended. The rotation back to 0 starts 0.2
		// seconds into that 0.5-second move.
		obj.transform.DOMove(new Vector3(2.229988f,-1.452908f,0), 0.3f).SetEase(Ease.Linear).SetLoops(3,LoopType.Restart);
		obj.transform.DOMove(new Vector3(0.88f,-0.7f,0), 0.5f).SetEase(Ease.OutBack).SetDelay(2.0f).OnComplete(()=>EggBreak(obj));
		obj.transform.DORotate(new Vector3(0,0,0),0.1f).SetEase(Ease.OutBack).SetDelay(2.0f+0.2f);
		GameObject.Find("Egghit").GetComponent<AudioSource>().PlayDelayed(0.2f);
	}


	void EggBreak(GameObject obj)
	{
		obj.GetComponent<tk2dSprite>().SetSprite("egg-2");
		// The broken pieces matching the current counter scale up to full size, and physics is
		// added only once they are full size.
		GameObject.Find("EggBreak" + GameManager.Instance.i_eggBreakCount).transform.DOScale(new Vector3(1,1,1),0.5f).SetEase(Ease.OutQuint).OnComplete(AddBody);
		GameObject.Find("EggCrack").GetComponent<AudioSource>().PlayDelayed(0.2f);

	}

	void AddBody()
	{
		// The Rigidbody puts the pieces under physics, so they fall under gravity, and the
		// BoxCollider lets them collide.
		GameObject.Find("EggBreak" + GameManager.Instance.i_eggBreakCount).AddComponent<BoxCollider>();		
		GameObject.Find("EggBreak" + GameManager.Instance.i_eggBreakCount).AddComponent<Rigidbody>();		
	}


	public void MixerCall()
	{
		// The mixer moves down to the bowl and straightens from its tilt, and a DragMixer
		// component is attached.
		GameObject.Find("Mixer").transform.DOMove(new Vector3(0.8350486f,-0.4649869f,0), 0.5f).SetEase(Ease.OutBack);
		GameObject.Find("Mixer").AddComponent<DragMixer>();
		GameObject.Find("Mixer").transform.DORotate(new Vector3(0,0,0),0.3f).SetEase(Ease.OutBack);
	}

	public void Mixing()
	{
		GameObject.Find("EggLayer").transform.DOScale(new Vector3(1,1,1),0.2f).SetEase(Ease.OutQuint);
		GameObject.Find("EggLayer").GetComponent<tk2dSpriteAnimator>().Play();
		// i runs from 1 to 4, so EggL1 to EggL4 each scale to full size over 1 second.
		for(int i = 1; i < 5; i++)
		{
			GameObject.Find("EggL" + i).transform.DOScale(new Vector3(1,1,1),1).SetEase(Ease.OutQuint);
		}
		Debug.Log("mix");
		GameObject.Find("MixinginBowl").GetComponent<AudioSource>().Play();
	}

	public void MixerBack()
	{
		GameObject.Find("Mixer").transform.DORotate(new Vector3(0,0,-75),0.3f).SetEase(Ease.OutBack);
		// The mixer returns to the Start position with z set to 1, its sprite reverts to
		// "mixer-1", and the mixing sound stops before the celebration plays.
		GameObject.Find("Mixer").transform.DOMove(new Vector3(2.696307f,1.344396f,1), 1f);
		GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer-1");
		GameObject.Find("NextBtn").transform.DOMove(new Vector3(3.83f,-2.01f,1), 1f);
		GameObject.Find("MixinginBowl").GetComponent<AudioSource>().Stop();
		GameObject.Find("PartyHorn").GetComponent<AudioSource>().Play();

		GameObject.Find("PartyR1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("PartyR2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("PartyR3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("PartyR4").GetComponent<ParticleSystem>().Play();

		GameObject.Find("PartyL1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("PartyL2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("PartyL3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("PartyL4").GetComponent<ParticleSystem>().Play();
	}

	void Nextlevel()
	{
		// The next scene loads by build index, and then an AdMob interstitial is shown.
		Application.LoadLevel(Application.loadedLevel + 1);
		AdsHandler.Instance.ShowAdmobInterstitial();
	}
}
