// Stand-in for the RevMob ads plugin (not RevMob): no ad network here; each ad that would show
// prints one line.
using System.Collections.Generic;
using UnityEngine;

public class RevMob
{
	string gameObjectName;

	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
	{
		RevMob revmob = new RevMob();
		revmob.gameObjectName = gameObjectName;
		return revmob;
	}

	public void ShowFullscreen() { Debug.Log("ad: RevMob fullscreen for " + gameObjectName); }
	public void ShowPopup() { Debug.Log("ad: RevMob popup for " + gameObjectName); }
	public void CreateFullscreen() { Debug.Log("ad: RevMob fullscreen created for " + gameObjectName); }
}
