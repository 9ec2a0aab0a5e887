/*
 * Scales a button while the pointer hovers over it and swaps the sprite on `boton` according to
 * this object's name when it is pressed. Start caches the original scale, the object name and the
 * MasterScript on "_GameMaster". OnPress and OnHover call Start themselves if an event arrives
 * first. Releasing without a drag either calls Google Play services or switches panels by showing
 * `aMostrar`, notifying MasterScript and hiding `aOcultar`.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to a button will make it scale when the mouse hovers over it.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Scale")]
public class UIButtonScale : MonoBehaviour
{
	public GameObject boton;
	public GameObject aMostrar;
	public GameObject aOcultar;
	public Transform tweenTarget;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;

	/// <summary>
	/// Original local scale captured in Start. The hover target is this times `hover` per axis, so
	/// (2,2,2) becomes (2.2,2.2,2.2), and OnDisable resets to it.
	/// </summary>
	Vector3 mScale;
	bool mStarted = false;
	bool mHighlighted = false;
	string name;
	public bool wasDragged = false;
	private MasterScript ms;

	void Start ()
	{
		// The guard keeps the setup to one run even when event handlers call Start early.
		if (!mStarted)
		{
			mStarted = true;
			if (tweenTarget == null) tweenTarget = transform;
			mScale = tweenTarget.localScale;
			name = gameObject.name;
			// GameObject.Find returns null when no object has that name, so "_GameMaster" must
			// exist with a MasterScript before this runs.
			ms = GameObject.Find("_GameMaster").GetComponent<MasterScript>();
		}
	}

	void OnEnable ()
	{
		// Hover state is re-applied on re-enable only if the button was highlighted before.
		if (mStarted && mHighlighted)
		OnHover(UICamera.IsHighlighted(gameObject));
	}
	
	void OnDisable ()
	{
		if (mStarted && tweenTarget != null)
		{
			// Any running scale tween is snapped back to the original scale and stopped, so the
			// button does not reappear enlarged.
			TweenScale ts = tweenTarget.GetComponent<TweenScale>();
			
			if (ts != null)
			{
				ts.scale = mScale;
				ts.enabled = false;
			}
		}
	}

	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (!mStarted) Start();
			// This switch runs on both press and release. The three Google Play buttons keep their
			// sprite.
			switch(gameObject.name)
			{
				case "volver":
					boton.GetComponent<UISprite>().spriteName = "botone-retroceso";
					
					break;
				case "avanzar":
				case "avanzar_play":
					boton.GetComponent<UISprite>().spriteName = "boton-siguiente 1";
					break;
				case "pista1":
				case "pista2":
				case "pista3":
					boton.GetComponent<UISprite>().spriteName = name;
					break;
				case "boton_pause":
					boton.GetComponent<UISprite>().spriteName = "boton-pausa 1";
					break;
				case "BtnLogin":
					
					break;
				case "BtnLeaderboards":
					
					break;
				case "BtnAchievements":
					
					break;
				
				default:
					boton.GetComponent<UISprite>().spriteName = "boton-presionado 1";
					
				break;
			}
			// Only a release that is not flagged as a drag triggers the release sprite and actions
			// below.
			if (!isPressed && !wasDragged){
				Debug.Log ("entramos aqui");
				if(gameObject.name == "volver")
				{
					boton.GetComponent<UISprite>().spriteName = "botone-retroceso-pulsado";
				}
				else if(name.Contains("pista"))
				{
					boton.GetComponent<UISprite>().spriteName = name;
				}
				else if(gameObject.name == "avanzar" || gameObject.name == "avanzar_play")
				{
					boton.GetComponent<UISprite>().spriteName = "boton-siguiente-presionado";
				}
				else if(gameObject.name == "boton_pause")
				{
					boton.GetComponent<UISprite>().spriteName = "boton-pausa 1";
				}
				else if(gameObject.name == "BtnLogin")
				{
					//login
					GooglePlayConnection.instance.connect();
				}
				else if(gameObject.name == "BtnAchievements")
				{
					//achievements
					GooglePlayManager.instance.ShowAchievementsUI();
				}
				else if(gameObject.name == "BtnLeaderboards")
				{
					//leaderboard
					GooglePlayManager.instance.ShowLeaderBoardsUI();
				}					
				else
				{
					boton.GetComponent<UISprite>().spriteName = "boton 1";
				}
				
				if(aMostrar != null)
				{
					aMostrar.SetActive(true);
					// MasterScript receives the pressed button's object name after the new panel
					// is activated.
					ms.boton(gameObject.name);
					if(aMostrar.name == "Menu_selPista")
					{
						GameObject.Find("background").GetComponent<UISprite>().spriteName = "pistas-seleccion-clasico";
					}
					else if(GameObject.Find("background") != null)
					{
						// The background sprite is left unchanged for these two panels.
						if(aMostrar.name != "Seleccion de bola" && aMostrar.name != "Game3d")
							GameObject.Find("background").GetComponent<UISprite>().spriteName = "fondo-final";
					}
					// Whenever `aMostrar` is set, `aOcultar` must also be set.
					aOcultar.SetActive(false);
				}
			
				
			}
		}
		
	}
	void restaurar()
	{
		switch(gameObject.name)
		{
		case "volver":
			boton.GetComponent<UISprite>().spriteName = "botone-retroceso-pulsado";
			break;
		case "avanzar":
		case "avanzar_play":
			boton.GetComponent<UISprite>().spriteName = "boton-siguiente-presionado";
			break;
		case "pista1":
		case "pista2":
		case "pista3":
			boton.GetComponent<UISprite>().spriteName = name;
			break;
		case "boton_pause":
			boton.GetComponent<UISprite>().spriteName = "boton-pausa 1";
			break;
		default:
			boton.GetComponent<UISprite>().spriteName = "boton-presionado 1";
			
			break;
		}
	}

	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if (!mStarted) Start();
			// The tween eases toward the hover scale while the pointer is over the button and back
			// to the cached scale otherwise.
			TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale).method = UITweener.Method.EaseInOut;
			mHighlighted = isOver;
		}
	}
}
