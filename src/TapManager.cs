/*
 * TapManager turns a tap or click on a designated zone into a new coin dropped onto the table
 * while GameManager is in Playing mode. Start finds the GameManager, CoinManager and ScoreManager
 * and records the drop target's position, rotation and screen depth. Each accepted tap needs the
 * ray to hit the zone's bounds, a free slot in TapCoinsBar and a positive coin count in the score
 * label; it then spends one coin, greys one bar slot and asks CoinManager to create the coin,
 * which is registered with GameManager. Without coins it opens the shop alert instead. EnableBar
 * later restores the greyed slots one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class TapManager : MonoBehaviour 
{
    /// <summary>
    ///Class for Tap manager.
    /// </summary>

   
    private GameManager gameManager;
    private CoinManager coinManager;
    
    /// <summary>
    /// Only the z component is used later: it is the target's screen depth, which fixes how far
    /// from the camera a touch point is projected.
    /// </summary>
    private Vector3 firstScreenPosition;
    private Vector3 coinsPosition;
    private Quaternion coinsRotation;

    private ScoreManager scoreManager;
    public Transform TargetFirstScreenTransform;
    
	public Transform TouchObjectTransform;

    public List<UISprite> TapCoinsBar = new List<UISprite>();
    /// <summary>
    /// Number of bar slots currently greyed; it indexes the next slot to grey and caps taps at
    /// TapCoinsBar.Count.
    /// </summary>
    public int TapCount;

    public string EnableBarImage;
    public string DisableBarImage;

    /// <summary>
    /// Kept between taps, so if the touch collider is missing the last stored bounds, or the
    /// default empty bounds, are tested.
    /// </summary>
    private Bounds bounds;

    void Start()
    {
        gameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
        if (gameManager == null)
        {
            Debug.LogError("GameManager not found!");
        }

        coinManager = FindObjectOfType(typeof(CoinManager)) as CoinManager;
        if (coinManager == null)
        {
            Debug.LogError("CoinManager not found!");
        }

        scoreManager = FindObjectOfType(typeof(ScoreManager)) as ScoreManager;
        if (scoreManager == null)
        {
            Debug.LogError("ScoreManager not found!");
        }

        // Without a target, positions stay at their defaults and coins would spawn around the
        // world origin.
        if (TargetFirstScreenTransform)
        {
            firstScreenPosition = Camera.main.WorldToScreenPoint(TargetFirstScreenTransform.position);
            coinsPosition = TargetFirstScreenTransform.position;
            coinsRotation = TargetFirstScreenTransform.rotation;
        }
        else
        {
            Debug.LogError("TargetFirstScreenPosition is not assigned!");
        }
        
        TapCount = 0;
    }
    /// <summary>
    /// Updates the tap.
    /// </summary>
    void Update()
    {
       
	   if (gameManager.gameMode == GameManager.GameMode.Playing)
        {
            // Mouse input is tested first; touches are read only in frames with no left-button
            // press.
            if (Input.GetMouseButtonDown(0))
            {
                ConvertTouchPoint(Input.mousePosition);
            }
            else if (Input.touches.Length > 0)
            {
                // Only the first touch is used, and only at the moment it begins, so dragging or
                // lifting a finger spawns nothing.
                Touch t = Input.touches[0];
                switch (t.phase)
                {
                    case TouchPhase.Began:
                        ConvertTouchPoint(t.position);
                        break;
                    case TouchPhase.Moved:
                        break;
                    case TouchPhase.Ended:
                        break;
                    default:
                        break;
                }
            }
        }
    }
	
   // calculation of touch position
    void ConvertTouchPoint(Vector3 touchPosition)
    {
       if(gameManager.gameMode != GameManager.GameMode.Playing)
       {
           return;
       }

       // Projecting the touch at the target's screen depth gives the world x under the finger at
       // the drop plane's distance.
       Vector3 _firstScreen = Camera.main.ScreenToWorldPoint(new Vector3(touchPosition.x, touchPosition.y, firstScreenPosition.z));
       Ray _ray = Camera.main.ScreenPointToRay(touchPosition);
       
	   if (TouchObjectTransform)
       {
         if(TouchObjectTransform.GetComponent<BoxCollider>() != null)
         {
		  bounds = TouchObjectTransform.collider.bounds;
         }
         else
         {
         Debug.LogError("TouchObjectTransform collaidet is null!");
         }
       }
       else
       {
            Debug.LogError("TouchObjectTransform is not assigned!");
       }

       // Both conditions are needed: the ray must cross the tap zone's bounds and at least one bar
       // slot must still be free.
       if (bounds.IntersectRay(_ray) && TapCount < TapCoinsBar.Count)
       {
              //Putting coins on the plate
		     RaycastHit hitInfo;
		     if(Physics.Raycast(_ray, out hitInfo))
		     {
			    gameManager.SetTapZoneState(false);
                gameManager.SetZeroWait();
                
			    float _hitZ = hitInfo.point.z;
			    // Clamps the drop depth so coins never spawn nearer than the target; e.g. a hit at
			    // z 1.2 with target z 2.0 uses 2.0.
			    if(_hitZ < coinsPosition.z)
			    {
			    	_hitZ = coinsPosition.z;
			    }
			
                // The coin balance is read from the label text, so a non-numeric label makes
                // Convert.ToInt32 throw.
                int count = Convert.ToInt32(scoreManager.CoinsCount.text);

                if (count > 0)
                {
                    
                    count--;
                    // Marks a bar slot used before spawning; TapCount must stay below
                    // TapCoinsBar.Count, which the check above ensures.
                    TapBarViev();

                    scoreManager.CoinsCount.text = count.ToString();
                    // Spawn position mixes three sources: x from the projected touch, y from the
                    // target, z from the clamped hit point.
                    CoinBase _coinBase = coinManager.CreateCoin(0, 0, 0, new Vector3(_firstScreen.x, coinsPosition.y, _hitZ), coinsRotation);
        	                    
                    gameManager.AddCon(_coinBase);
                }
                else 
                {
                    // buy coins
                    gameManager.ShopAlertView();
                }
		     }
        }
    }

    
    /// <summary>
    /// Tap Images.
    /// </summary>
    void TapBarViev()
    {
        TapCoinsBar[TapCount].spriteName = DisableBarImage;
        TapCount++;
    }

    /// <summary>
    /// Coroutine Helper.
    /// </summary>
    public IEnumerator EnableBar()
    {
        // Restores one slot per call, then restarts itself after 0.06 s while slots remain; with
        // TapCount 3 the slots at indices 2, 1 and 0 light up over about 0.18 s.
        if (TapCount > 0)
        {
            EnableTapBarImage(TapCount);
            yield return new WaitForSeconds(0.06f);
            if (TapCount > 0)
            {
                StartCoroutine(EnableBar());
            }
        }
    }

    /// <summary>
    /// Enables the tap bar image.
    /// </summary>
    private void EnableTapBarImage(int index)
    {
        // The decrement happens first, but the slot uses the passed-in index, so index 3 lights
        // slot 2 and leaves TapCount at 2.
        TapCount--;
        TapCoinsBar[index - 1].spriteName = EnableBarImage;
        if (TapCount < 0)
        { 
            TapCount = 0; 
        }
	}
	
	
}
