/*
 * Touch button that speaks one of 24 animal names, chosen by the type number stored through
 * OnInitScript. The static get first removes an existing object tagged ui_word. It then creates
 * the word object for that type through AniInterfaceControl.getGameObjectFrom and hands it the
 * same number.
 */
using UnityEngine;

public class AniWord : SCTouchButton2D {

	private int _mAnimalType = 0;

	// Use this for initialization
	void Start () {

		// Only z is changed; the x and y the object was created at are kept.
		var tp = transform.position;
		tp.z = 90.0f;
		transform.position = tp;

	}

	public override void OnClick()
	{
		// Types outside 1 to 24 play nothing, including the starting value 0 when OnInitScript has
		// not been called.
		switch (_mAnimalType) {
		case 1:
			AniSound.word_Monkey();
			break;
		case 2:
			AniSound.word_Squirrel();
			break;
		case 3:
			AniSound.word_Rabbit();
			break;
		case 4:
			AniSound.word_Tiger();
			break;
		case 5:
			AniSound.word_Bear();
			break;
		case 6:
			AniSound.word_Fox();
			break;
		case 7:
			AniSound.word_Lion();
			break;
		case 8:
			AniSound.word_Giraffe();
			break;
		case 9:
			AniSound.word_Elephant();
			break;
		case 10:
			AniSound.word_Crocodile();
			break;
		case 11:
			AniSound.word_Zebra();
			break;
		case 12:
			AniSound.word_Ostrich();
			break;
		case 13:
			AniSound.word_Chicken();
			break;
		case 14:
			AniSound.word_Duck();
			break;
		case 15:
			AniSound.word_Cow();
			break;
		case 16:
			AniSound.word_Dog();
			break;
		case 17:
			AniSound.word_Pig();
			break;
		case 18:
			AniSound.word_Cat();
			break;
		case 19:
			AniSound.word_Whale();
			break;
		case 20:
			AniSound.word_Shark();
			break;
		case 21:
			AniSound.word_Jellyfish();
			break;
		case 22:
			AniSound.word_Fish();
			break;
		case 23:
			AniSound.word_Octopus();
			break;
		case 24:
			AniSound.word_Lobster();
			break;

		default:
			break;
		}

	}

	public void OnInitScript(int t)
	{
		_mAnimalType = t;
	}

	public static void get(int _type)
	{
		// FindGameObjectWithTag returns a single match, so one earlier word object at most is
		// removed per call.
		GameObject ugo = GameObject.FindGameObjectWithTag ("ui_word");
		if (null != ugo) {
			Destroy(ugo);
		}


		// The type is appended to the path: type 9 loads Word/WordAnimalsName9, and OnClick then
		// plays word_Elephant for it.
		GameObject resource = AniInterfaceControl.getGameObjectFrom ("Word/WordAnimalsName" + _type);
		AniWord aniWord = resource.GetComponent<AniWord> ();
		aniWord.OnInitScript (_type);
		
	}

}
