/*
 * Keeps a Play Games sign-in button's label and sprite in step with the sign-in state: when signed
 * in it shows the sign-out text on the red sprite, and when signed out it shows the sign-in text
 * on green.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class LoginGoogle : MonoBehaviour
{
	public Image loginBack;
	public Text loginText;
	public Sprite red;
	public Sprite green;
	private string signOut = "SIGN OUT PLAY GAMES";
	private string signIn = "SIGN IN PLAY GAMES";
	
	#region Event Registration
	/// <summary>
	/// Subscribed only while enabled; OnDisable removes the same handlers.
	/// </summary>
	void OnEnable()
	{
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		GPGManager.userSignedOutEvent += userSignedOutEvent;
	}
	
	
	void OnDisable()
	{
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.userSignedOutEvent -= userSignedOutEvent;
	}
	#endregion

	void Awake()
	{
		if(PlayGameServices.isSignedIn())
		{
			loginText.text = signOut;
			loginBack.sprite = red;
		}
		else
		{
			loginText.text = signIn;
			loginBack.sprite = green;
		}
	}
	
	public void SignPlayGames()
	{
		if(PlayGameServices.isSignedIn())
		{
			PlayGameServices.signOut();
			loginText.text = signIn;
			loginBack.sprite = green;
		}
		else
		{
			// The label changes later, in authenticationSucceededEvent, and only if authentication
			// succeeds.
			PlayGameServices.authenticate();
		}
	}
	
	#region Event Handlers
	
	void authenticationSucceededEvent( string param )
	{
		// The handlers translate the label through LanguageDictionary.stringList, using the
		// English text as the key.
		loginText.text = LanguageDictionary.stringList[signOut];
		loginBack.sprite = red;
	}
	
	
	void userSignedOutEvent()
	{
		loginText.text = LanguageDictionary.stringList[signIn];
		loginBack.sprite = green;
	}
	
	#endregion

}
