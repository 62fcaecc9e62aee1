/*
 * Shows a won prize. It names a sprite after one of ten configured textures, puts a stripped copy
 * of the prize object in view, and hides itself once the prize sound has had time to play.
 * VievPrizeTexture shares the shown copy with CloseView through the prize field, and Invoke calls
 * CloseView later to remove it.
 */
using UnityEngine;

[System.Serializable]
public class ViewPrizeTexture
{
	public Texture2D TexturePrize1;
	public Texture2D TexturePrize2;
	public Texture2D TexturePrize3;
	public Texture2D TexturePrize4;
	public Texture2D TexturePrize5;
	public Texture2D TexturePrize6;
	public Texture2D TexturePrize7;
	public Texture2D TexturePrize8;
	public Texture2D TexturePrize9;
	public Texture2D TexturePrize10;
}

public class PrizeCollectView : MonoBehaviour 
{
	public ViewPrizeTexture PrizeTexture;
	public Transform TargerTexture;
	GameObject prize = null;
					
	void OnEnable()
	{
		if (TargerTexture == null)
		{
			Debug.LogError("TargerTexture is not assigned!");
		}
	}

	/// <summary>
	/// Numbers outside 1 to 10 leave the sprite as it was. A null _prize skips the copy but still
	/// schedules the close. For example, 3 sets the PrizeText child's sprite to TexturePrize3's
	/// name.
	/// </summary>
	public void VievPrizeTexture(int number,GameObject _prize)
	{
		switch(number)
		{
			  case 1:
					TargerTexture.FindChild("PrizeText").GetComponent<UISprite>().spriteName = PrizeTexture.TexturePrize1.name;
			  break;
			   case 2:
					TargerTexture.FindChild("PrizeText").GetComponent<UISprite>().spriteName = PrizeTexture.TexturePrize2.name;
			  break;
			   case 3:
					TargerTexture.FindChild("PrizeText").GetComponent<UISprite>().spriteName = PrizeTexture.TexturePrize3.name;
			  break;
			   case 4:
					TargerTexture.FindChild("PrizeText").GetComponent<UISprite>().spriteName = PrizeTexture.TexturePrize4.name;
			  break;
			   case 5:
					TargerTexture.FindChild("PrizeText").GetComponent<UISprite>().spriteName = PrizeTexture.TexturePrize5.name;
			  break;
			   case 6:
					TargerTexture.FindChild("PrizeText").GetComponent<UISprite>().spriteName = PrizeTexture.TexturePrize6.name;
			  break;
			   case 7:
					TargerTexture.FindChild("PrizeText").GetComponent<UISprite>().spriteName = PrizeTexture.TexturePrize7.name;
			  break;
			   case 8:
					TargerTexture.FindChild("PrizeText").GetComponent<UISprite>().spriteName = PrizeTexture.TexturePrize8.name;
			  break;
			   case 9:
					TargerTexture.FindChild("PrizeText").GetComponent<UISprite>().spriteName = PrizeTexture.TexturePrize9.name;
			  break;
			   case 10:
					TargerTexture.FindChild("PrizeText").GetComponent<UISprite>().spriteName = PrizeTexture.TexturePrize10.name;
			  break;
		}
		
		if( _prize )
		{
			// A copy still shown from an earlier prize is replaced, not left behind.
			if( prize )
			{
				Destroy( prize );
			}
			
			prize = ( GameObject ) Instantiate( _prize );
			// The copy always gets this fixed world position and no rotation, whatever the source
			// prize's placement.
			prize.transform.position = new Vector3(0,12,13);
			prize.transform.rotation = Quaternion.identity;
			
			// Removing the coin script, Rigidbody and MeshCollider leaves a copy that is only for
			// display and no longer acts or collides like a coin.
			if( prize.GetComponent<CoinBase>() != null )
			{
				Destroy( prize.GetComponent<CoinBase>() );
			}
	
			if( prize.GetComponent<Rigidbody>() != null )
			{
				Destroy( prize.GetComponent<Rigidbody>() );
			}
			
			if( prize.GetComponent<MeshCollider>() != null )
			{
				Destroy( prize.GetComponent<MeshCollider>() );
			}
			
			// Destroy is deferred to the end of the frame, so children can be removed while the
			// loop walks the transform.
			foreach( Transform child in prize.transform )
			{
				Destroy( child.gameObject );
			}
		}
		
		var length = 0.0f;
		
		// With no SoundManager the view closes after 3 seconds; otherwise it stays open for the
		// length of the prize sound.
		if( SoundManager.instance != null )
		{
			length = SoundManager.instance.GetPrizeSoundLenght();	
		}else
		{
			length = 3.0f;
		}
		
		Invoke("CloseView",length);
	}
	
	/// <summary>
	/// Hides the view in ViewMenu mode and keeps it active in other modes. Because Update runs only
	/// on active objects, it cannot bring back a hidden view.
	/// </summary>
	void Update()
	{
		if( GameManager.instance.gameMode == GameManager.GameMode.ViewMenu )
		{
			gameObject.SetActive( false );   
		}else
		{
			gameObject.SetActive( true );   
		}
	}
	
	/// <summary>
	/// Destroys the shown copy, if any, and then hides the view.
	/// </summary>
	void CloseView()
	{
		if( prize )
		{
			Destroy( prize );
		}
		      
		gameObject.SetActive( false );       
	}
}
