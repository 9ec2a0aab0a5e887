/*
 * Gates scene 1 behind an age check: a saved "Allowed" flag skips it; otherwise pressing start
 * either saves the flag and loads the scene, or shows a refusal panel and quits on that panel's
 * button or after ten seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class AgeRangeVerification : MonoBehaviour {

	public Toggle ageToggleUnderThirteen;
	public Button btnStart;
	public GameObject togglesPanel, panelNotAllowed;
	public Button btnPanelNotAllowed;

	void OnEnable(){
		if (PlayerPrefs.GetInt ("Allowed", 0) == 1){
			Application.LoadLevel (1);
		}else{
			btnStart.onClick.AddListener (StartTheGame);
			btnPanelNotAllowed.onClick.AddListener (OnTouchNotAllowedPanel);
		}
	}

	void OnDisable(){
		btnStart.onClick.RemoveListener (StartTheGame);
		btnPanelNotAllowed.onClick.RemoveListener (OnTouchNotAllowedPanel);
	}

	public void StartTheGame (){
		if (ageToggleUnderThirteen.isOn){
			this.panelNotAllowed.SetActive (true);
			this.Invoke ("QuitApplication", 10.0f);
			return;
		}else{
			PlayerPrefs.SetInt ("Allowed", 1);
			Application.LoadLevel (1);
		}
	}

	public void OnTouchNotAllowedPanel (){
		// Cancels the pending timed quit so it cannot fire again after this one.
		CancelInvoke ("QuitApplication");
		QuitApplication ();
	}

	private void QuitApplication (){
		Application.Quit ();
	}
}
