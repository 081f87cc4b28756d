// Stand-in for the UIData ad service: there from the start, its Id stays 0, and it shows no ad,
// only logs that one was asked for.
using UnityEngine;

public class UIData
{
	public static UIData _Instance = new UIData();
	public int Id;

	public void ShowAd() { Debug.Log("ad asked for"); }
}
