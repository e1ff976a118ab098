using UnityEngine;

// Usage - show little stars (0..5)
[ExecuteInEditMode]
public class LittleStars : MonoBehaviour
{
	public Texture2D imageStarEmpty;
	public Texture2D imageStarFilled;
	public MainMenuItem	mainMenuItem;
	
	public string 	cardSetId;			// es z.B. 'giraffe'
	public bool		showZeroStars;
	
	public int 	starCount;
	public bool updateNow;
	public float starHeight = 55;
	public float starY 		= -100;
	public float starDeltaX = 65;

	// ==== Variables
	UITexture[] stars;
		
	void Awake()
	{
		stars = GetComponentsInChildren<UITexture>();
		if (mainMenuItem)
			cardSetId = mainMenuItem.cardSetId;
		
		DisplayStars();
	}

	// Called if displayed data are changed
	public void DisplayStars(string cardSetId)
	{
		this.cardSetId = cardSetId;
		DisplayStars();
	}

	// Called if displayed data are changed
	public void DisplayStars()
	{
		// ==== Find starCount
		if (cardSetId != string.Empty)
			starCount = PlayerPrefs.GetInt("stars:" + cardSetId + "-" + Language.CurrentLanguage(), -1);
		else 
			starCount = -1;
					
		// Default to 0 star if not played yet		
		if (showZeroStars && starCount < 0)
			starCount = 0;

		// ==== Textures
		for (int _i = 0; _i < stars.Length; _i++)
		{
			Transform _t = stars[_i].transform;
			// Star 0 sits at -starDeltaX, star 1 at 0 and star 2 at +starDeltaX. With 65 that
			// gives -65, 0 and 65.
			_t.localPosition	= new Vector3(starDeltaX * (_i - 1), starY, 0);

			// Remove material - maybe an old fading is stored there
			stars[_i].material	= null;
			
			// A negative count means no stored result for this card set and language, with
			// showZeroStars off, so all stars are hidden.
			if (starCount < 0)
			{
				// ==== Disabled
				stars[_i].enabled	= false;
				stars[_i].mainTexture = null;
			}
			else
			{
				// ==== Active
				stars[_i].enabled	= true;
				
				// The first starCount stars are filled. For example, starCount 2 of 3 gives
				// filled, filled, empty.
				Texture2D _tex		= _i < starCount ? imageStarFilled : imageStarEmpty;
				stars[_i].mainTexture = _tex;
				
				// Keep aspect ratio
				float _scale = (starHeight / _tex.height);
				// Width follows the texture's aspect ratio. A 110x100 texture with starHeight 55
				// becomes 60.5 x 55.
				_t.localScale = new Vector3(_tex.width * _scale, starHeight, 1);
			}
			
			stars[_i].MarkAsChanged();
		}
	}
	
	void Update()
	{
		// Lets the inspector trigger a redraw, including in edit mode.
		if (updateNow)
		{
			updateNow = false;
			DisplayStars();
		}
	}
}
