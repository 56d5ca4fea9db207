using UnityEngine;

public class StartSceneArt  : MonoBehaviour
{
	public SpriteRenderer background;
	public Mode modeSplashscreen = Mode.fitIn;	
	
	// Use this for initialization
	void Start()
	{
		if(background!=null && background.sprite!=null)
		{
			// orthographicSize is half the visible height. For art wider than the screen, size
			// = half_w1 / aspect2, so the visible width equals the sprite width: w1 10 and aspect2
			// 0.5625 give 8.89. Otherwise the visible height equals the sprite height.
			float h1 = background.sprite.bounds.size.y;
			float w1 = background.sprite.bounds.size.x;
			
			float w2 = Screen.width;
			float h2 = Screen.height;
			
			
			// половина высоты основной картинки заставки. ТО что остается при масштабировании картинки в игрушке.
			float half_h1 = (0.5f)*h1;
			float half_w1 = (0.5f)*w1;
			
			
			// FitIn - подобное масштабирование, полностью помещается в экран и есть полосы по бокам с основным цветом.
			if(modeSplashscreen == Mode.fitIn)
			{
				float aspect1 = w1 / h1;
				float aspect2 = w2 / h2;
				
				float scale;
				if(aspect1>aspect2)
				{
					float w3 = (half_w1) / aspect2;
					scale = w3;
				}
				else
				{
					scale = half_h1;
				}

				// устанавливаем высоту камеры.
				this.GetComponent<Camera>().orthographicSize= scale;
			}
			
			
			// Реализован Mode.none.		
		}
	}
	
	
	
	public enum Mode
	{
		  none
		, fitIn
	}
}
