/*
 * Persistent object that asks the host page's support script, if it exists, to initialise and call
 * OnKongregateAPILoaded back with the user's info. The callback marks the game as hosted and
 * stores the id, the name and the auth token.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class KongregateAPI : MonoBehaviour {
	
	public bool isKongregate;
	public int userId;
	[System.NonSerialized]
	public static string username = "Guest";
	public string gameAuthToken = "";

  public virtual void OnKongregateAPILoaded(object  userInfoString) {
    isKongregate = true;
		Debug.Log("ON KONG");
    // The info string splits on '|' into id, name and token in that order, and the id is parsed as
    // an int: "7|guest|abc" gives userId 7.
    object array = UnityRuntimeServices.Invoke(userInfoString, "Split", new object[] { "|"[0] }, typeof(MonoBehaviour));
    this.userId = RuntimeServices.UnboxInt32(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[] { RuntimeServices.GetSlice(array, string.Empty, new object[] { 0 }) }, typeof(MonoBehaviour)));
    KongregateAPI.username = (string)RuntimeServices.Coerce(RuntimeServices.GetSlice(array, string.Empty, new object[] { 1 }), typeof(string));
    this.gameAuthToken = (string)RuntimeServices.Coerce(RuntimeServices.GetSlice(array, string.Empty, new object[] { 2 }), typeof(string));
	}

  public virtual void Awake() {
    // Kept across scene loads so the page's later callback still finds this object.
    UnityEngine.Object.DontDestroyOnLoad(this);
    Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){" + " kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded');" + "}");
  }
}
