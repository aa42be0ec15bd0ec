/*
 * Runs one ingredient-mixing scene as a chain of DOTween animations, where each step's completion
 * callback starts the next. Flour, corn, red chilli and salt are poured in that order; each pour
 * ends by attaching a Drag component to the next bag, and salt ends by attaching DragSpoon to the
 * spoon. The spoon's path stirs the bowl, then the plate comes in; dipping and plating items
 * follows, counted by GameManager.Instance.I_itemCount. Objects are found by name with
 * GameObject.Find each time, so the scene must contain every named object.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Scene5 : MonoBehaviour
{
    /// <summary>
    /// Indexed by the 1-based GameManager.Instance.i_itemShapeSelcet, so a selection of 0 or above
    /// the array length throws in Start.
    /// </summary>
    public GameObject[] CheckenItemSet;
	/// <summary>
	/// Waypoints handed to DOPath in SpoonMovePath for the stirring motion.
	/// </summary>
	public Vector3[] path;

    // Use this for initialization
    void Start()
    {
        // Selection 2 activates element 1, for example.
        CheckenItemSet[GameManager.Instance.i_itemShapeSelcet - 1].SetActive(true);//itemset
        GameObject.Find("Bag1").transform.DOMove(new Vector3(-4.214812f, -1.404937f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(2.0f);
        // Bags arrive staggered: Bag2 at 0.5 s, Bag3 at 1.0 s, Bag4 at 1.5 s, then Bag1 and Mixer
        // at 2.0 s, with the Hint last at 2.5 s.
        GameObject.Find("Bag2").transform.DOMove(new Vector3(-3.01281f, -1.935691f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(0.5f);
        GameObject.Find("Bag3").transform.DOMove(new Vector3(1.149975f, 0.1300724f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(1.0f);
        GameObject.Find("Bag4").transform.DOMove(new Vector3(3.205034f, 0.1340485f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(1.5f);
        GameObject.Find("Mixer").transform.DOMove(new Vector3(2.696307f, 1.344396f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(2.0f);
        GameObject.Find("Hint").transform.DOMove(new Vector3(-4.564759f, -0.5309349f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(2.5f);
        // Starts the plating counter that InToPlate uses to choose a slot.
        GameManager.Instance.I_itemCount = 1;

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void FlourAdd(GameObject obj)
    {
        // LocalAxisAdd tilts by -75 degrees relative to the current angle rather than to an
        // absolute angle.
        obj.transform.DORotate(new Vector3(0, 0, -75), 1f, RotateMode.LocalAxisAdd);
        obj.transform.DOMove(new Vector3(-1.099607f, 0.2143297f, 0), 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            FlourParticle(obj);
        });
    }
    void FlourParticle(GameObject obj)
    {

        // At this point the bag has reached the pour point and the particles and growing flour
        // layer begin.
        GameObject.Find("FlorParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Flour").transform.DOScale(new Vector3(1, 1, 1), 2f).SetEase(Ease.OutBack).SetDelay(2f);
        // Absolute rotation back to zero at 3 s undoes the tilt before the bag is sent home.
        obj.transform.DORotate(new Vector3(0, 0, 0), 1f).SetDelay(3f);
        // The target is the same pour point FlourAdd already reached, so this tween mostly serves
        // as a timer: FlourOldPos fires about 4.5 s after the pour began.
        obj.transform.DOMove(new Vector3(-1.099607f, 0.2143297f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(4f).OnComplete(() =>
        {
            FlourOldPos();
        });
        // The pour sound starts 1 s in and is stopped in FlourOldPos.
        GameObject.Find("Pour").GetComponent<AudioSource>().PlayDelayed(1f);
    }

    void FlourOldPos()
    {
        GameObject.Find("Bag1").transform.DOMove(new Vector3(-4.214812f, -1.404937f, 0), 0.5f).SetEase(Ease.OutBack);
        GameObject.Find("Hint").transform.DOMove(new Vector3(-3.564759f, -0.5309349f, 0), 1f).SetEase(Ease.OutBack);
        // Makes Bag2 the next bag in the sequence, which leads to CornAdd.
        GameObject.Find("Bag2").AddComponent<Drag>();
        GameObject.Find("Pour").GetComponent<AudioSource>().Stop();
    }

    public void CornAdd(GameObject obj)
    {
        obj.transform.DORotate(new Vector3(0, 0, -75), 1f, RotateMode.LocalAxisAdd);
        obj.transform.DOMove(new Vector3(-1.099607f, 0.2143297f, 0), 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            BreadParticle(obj);
        });

    }

    void BreadParticle(GameObject obj)
    {

        GameObject.Find("BreadParticle").GetComponent<ParticleSystem>().Play();
        // Follows the same timeline as FlourParticle: layer grows at 2 s, tilt resets at 3 s,
        // return callback at about 4.5 s.
        GameObject.Find("Bread").transform.DOScale(new Vector3(1, 1, 1), 2f).SetEase(Ease.OutBack).SetDelay(2f);
        obj.transform.DORotate(new Vector3(0, 0, 0), 1f).SetDelay(3f);
        obj.transform.DOMove(new Vector3(-1.099607f, 0.2143297f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(4f).OnComplete(() =>
        {
            BreadBagBack();
        });
        GameObject.Find("Pour").GetComponent<AudioSource>().PlayDelayed(1f);
    }
    void BreadBagBack()
    {
        GameObject.Find("Bag2").transform.DOMove(new Vector3(-3.01281f, -1.935691f, 0), 0.5f).SetEase(Ease.OutBack);
        GameObject.Find("Hint").transform.DOMove(new Vector3(3, 0.6f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(0.5f);
        // Bag4 comes next, not Bag3, so the order is flour, corn, chilli, salt.
        GameObject.Find("Bag4").AddComponent<Drag>();
        GameObject.Find("Pour").GetComponent<AudioSource>().Stop();
    }

    public void RedChilliAdd(GameObject obj)
    {
        // Tilts the opposite way (+75) because this bag pours from the right side.
        obj.transform.DORotate(new Vector3(0, 0, 75), 1f, RotateMode.LocalAxisAdd);
        obj.transform.DOMove(new Vector3(1.96f, 0.35f, 0), 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            RedChilliParticle(obj);
        });

    }

    void RedChilliParticle(GameObject obj)
    {

        GameObject.Find("RedParticle").GetComponent<ParticleSystem>().Play();
        // The chilli layer stops at half scale, unlike the flour and bread layers.
        GameObject.Find("RedChilli").transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 2f).SetEase(Ease.OutBack).SetDelay(2f);
        obj.transform.DORotate(new Vector3(0, 0, 0), 1f).SetDelay(3f);
        obj.transform.DOMove(new Vector3(1.96f, 0.35f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(4f).OnComplete(() =>
        {
            RedChilliBack();
        });
        GameObject.Find("Pour").GetComponent<AudioSource>().PlayDelayed(1f);
    }
    void RedChilliBack()
    {
        GameObject.Find("Bag4").transform.DOMove(new Vector3(3.205034f, 0.1340485f, 0), 0.5f).SetEase(Ease.OutBack);
        GameObject.Find("Hint").transform.DOMove(new Vector3(0.8f, 0.3f, 0), 1f).SetEase(Ease.OutBack).SetDelay(0.5f);
        // Bag3 is the last bag and leads to SaltAdd.
        GameObject.Find("Bag3").AddComponent<Drag>();
        GameObject.Find("Pour").GetComponent<AudioSource>().Stop();
    }

    public void SaltAdd(GameObject obj)
    {
        // A 180-degree turn holds the salt upside down over the bowl.
        obj.transform.DORotate(new Vector3(0, 0, 180), 1f, RotateMode.LocalAxisAdd);
        obj.transform.DOMove(new Vector3(0.3f, 0.35f, 0), 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            SaltParticle(obj);
        });
    }
    void SaltParticle(GameObject obj)
    {

        GameObject.Find("SaltParticle").GetComponent<ParticleSystem>().Play();
        // Four restarting 0.5 s loops shake the bag for 2 s, finishing before the 4 s return
        // tween.
        obj.transform.DOMoveY(-0.2f, 0.5f).SetLoops(4);
        obj.transform.DORotate(new Vector3(0, 0, 0), 1f).SetDelay(3f);
        obj.transform.DOMove(new Vector3(0.3f, 0.35f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(4f).OnComplete(() =>
        {
            SaltBack();
        });
        // This clip is not stopped in SaltBack, so it plays to its own end.
        GameObject.Find("Salt").GetComponent<AudioSource>().PlayDelayed(1f);
    }
    void SaltBack()
    {
        GameObject.Find("Bag3").transform.DOMove(new Vector3(1.149975f, 0.1300724f, 0), 0.5f).SetEase(Ease.OutBack);
        GameObject.Find("Spoon").transform.DOMove(new Vector3(1, -0.3770876f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(1.5f);
        // DragSpoon is attached at once, while the spoon itself arrives only after its 1.5 s
        // delay.
        GameObject.Find("Spoon").AddComponent<DragSpoon>();
        GameObject.Find("Spoon").transform.DORotate( new Vector3(0,0,0),0.3f,RotateMode.Fast).SetEase(Ease.OutBack).SetDelay(1f);
    }

    public void SpoonMovePath()
    {
        // Follows the waypoints in straight lines over 5 s, leaving orientation alone
        // (PathMode.Ignore), and calls SpoonBack at the end.
        GameObject.Find("Spoon").transform.DOPath(path,5f,PathType.Linear,PathMode.Ignore,5).OnComplete(SpoonBack);
        // The final layer grows over 3 s, during the first part of the 5 s stir.
        GameObject.Find("FinalLayer").transform.DOScale(new Vector3(1,1,1),3f).SetEase(Ease.Linear);
        GameObject.Find("Spoon").GetComponent<tk2dSprite>().SetSprite("speeon-2");
        GameObject.Find("MixinginBowl").GetComponent<AudioSource>().Play();
        // Runs alongside the path tween to shrink the separate ingredient layers.
        StartCoroutine(ScaleDown());
    }

    IEnumerator ScaleDown()
    {

        // Only children 1 and 2 of Bowl are shrunk, one second apart; child 0 is left as it is.
        for (int i = 1; i < 3; i++)
        {
            GameObject.Find("Bowl").transform.GetChild(i).transform.DOScale(new Vector3(0, 0, 0), 1f).SetEase(Ease.InQuint);
            yield return new WaitForSeconds(1f);

        }
    }

    public void SpoonBack()
    {
        GameObject.Find("Spoon").GetComponent<tk2dSprite>().SetSprite("speeon-1");
        GameObject.Find("Spoon").transform.DORotate(new Vector3(0, 0, 105), 0.4f).SetEase(Ease.OutBack);
        // Parks the spoon at the Mixer's position mirrored across x = 0.
        GameObject.Find("Spoon").transform.DOMove(new Vector3(-2.696307f, 1.344396f, 0), 0.5f).SetEase(Ease.OutBack);
        // The bags move 10 units further left, off their places, and Plate1 takes Bag2's old spot
        // at 1.5 s.
        GameObject.Find("Bag2").transform.DOMove(new Vector3(-13.01281f, -1.935691f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(0.5f);
        GameObject.Find("Bag1").transform.DOMove(new Vector3(-14.214812f, -1.404937f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(1f);
        GameObject.Find("Plate1").transform.DOMove(new Vector3(-3.01281f, -1.935691f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(1.5f);
    }
 

    public void DipItem(GameObject obj)
    {
        // Three tweens on one transform make a timeline: up 0–1 s, down 1–2 s (sprite swap), hold,
        // then up again 3–4 s before dragging is enabled.
        obj.transform.DOLocalMove(new Vector3(0, 1.5f, 0), 1);
        obj.transform.DOLocalMove(new Vector3(0, 0, 0), 1).SetDelay(1).OnComplete(() =>
        {
            ChangeSprite(obj);
        });
        obj.transform.DOLocalMove(new Vector3(0, 1.5f, 0), 1).SetDelay(3).OnComplete(() =>
        {
            AddDrag(obj);
        });
        GameObject.Find("Dip").GetComponent<AudioSource>().PlayDelayed(1.3f);

    }

    void ChangeSprite(GameObject sp)
    {
        // Shapes 3 and 4 build the sprite name from the object's name; others use a fixed suffix.
        // Shape 2 gives "Item-2-1F"; shape 3 on an object named A gives "Item-3-AF".
        if (GameManager.Instance.i_itemShapeSelcet != 3 && GameManager.Instance.i_itemShapeSelcet != 4)
		{
			sp.GetComponent<tk2dSprite>().SetSprite("Item-" + GameManager.Instance.i_itemShapeSelcet + "-1F");
		}
        else
		{
			// The object name is also stored on GameManager for later use.
			GameManager.Instance.itemName = sp.name;
			sp.GetComponent<tk2dSprite>().SetSprite("Item-" + GameManager.Instance.i_itemShapeSelcet + "-" + GameManager.Instance.itemName + "F");
            Debug.Log("ok change");
        }
    }
    void AddDrag(GameObject subj)
    {
        // Each dipped item gets its own Drag component so it can go on to InToPlate.
        subj.AddComponent<Drag>();
        GameObject.Find("Hint").transform.DOMove(new Vector3(0, 0.2956044f, 0), 0.5f).SetEase(Ease.OutBack);
    }

    public void InToPlate(GameObject obj)
    {
        // SetParent keeps the world position by default, so the item slides from where it was to
        // its local slot.
        obj.transform.SetParent(GameObject.Find("Plate").transform);
        // Counts 1–4 fill slots from right to left at x 0.74, 0.26, -0.24, -0.74. Any count above
        // 4 still reparents, rotates and increments, but does not move the item.
        if (GameManager.Instance.I_itemCount == 1)
        {
            obj.transform.DOLocalMove(new Vector3(0.74f, 0.2192005f, 0), 1);
            GameObject.Find("Hint").transform.DOMove(new Vector3(-3.564759f, -0.5309349f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(1f);

        }
        else if (GameManager.Instance.I_itemCount == 2)
        {
            obj.transform.DOLocalMove(new Vector3(0.26f, 0.2192005f, 0), 1);
            GameObject.Find("Hint").transform.DOMove(new Vector3(-3.564759f, -0.5309349f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(1f);

        }
        else if (GameManager.Instance.I_itemCount == 3)
        {
            obj.transform.DOLocalMove(new Vector3(-0.24f, 0.2192005f, 0), 1);
            GameObject.Find("Hint").transform.DOMove(new Vector3(-3.564759f, -0.5309349f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(1f);

        }
        else if (GameManager.Instance.I_itemCount == 4)
        {
            obj.transform.DOLocalMove(new Vector3(-0.74f, 0.2192005f, 0), 1);
            // The fourth item completes the plate and brings up the next button and celebration.
            NextBtnCall();
        }
        obj.transform.DOLocalRotate(new Vector3(0, 0, -25), 1);
        // Incremented after slot choice, so the value is the number of the next item.
        GameManager.Instance.I_itemCount = GameManager.Instance.I_itemCount + 1;

    }
    void NextBtnCall()
    {
        // The button target has z = 1, unlike the z = 0 used elsewhere.
        GameObject.Find("NextBtn").transform.DOMove(new Vector3(3.83f, -2.01f, 1), 1f);
        GameObject.Find("PartyR1").GetComponent<ParticleSystem>().Play();//RightParty
        GameObject.Find("PartyR2").GetComponent<ParticleSystem>().Play();//RightParty
        GameObject.Find("PartyR3").GetComponent<ParticleSystem>().Play();//RightParty
        GameObject.Find("PartyR4").GetComponent<ParticleSystem>().Play();//RightParty
        GameObject.Find("PartyL1").GetComponent<ParticleSystem>().Play();//LeftParty
        GameObject.Find("PartyL2").GetComponent<ParticleSystem>().Play();//LeftParty
        GameObject.Find("PartyL3").GetComponent<ParticleSystem>().Play();//LeftParty
        GameObject.Find("PartyL4").GetComponent<ParticleSystem>().Play();//LeftParty
        GameObject.Find("PartyHorn").GetComponent<AudioSource>().Play();

    }
    void Nextlevel()
    {
        // Loads the scene whose build index follows the current one.
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
