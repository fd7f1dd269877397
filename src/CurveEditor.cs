/*
 * Logs the keys of animationCurve once at start, as a single line of C# Keyframe constructor calls
 * giving time, value, in-tangent and out-tangent with an f suffix on each.
 */
using UnityEngine;

public class CurveEditor : MonoBehaviour {

	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(.5f, .5f), new Keyframe(1, 1));

	// Use this for initialization
	void Start () 
	{
		string printContent = string.Empty;
		for(int i = 0; i < animationCurve.length; i++)
		{
			printContent += string.Format("new Keyframe({0}f, {1}f, {2}f, {3}f),", animationCurve.keys[i].time, animationCurve.keys[i].value, animationCurve.keys[i].inTangent, animationCurve.keys[i].outTangent);
		}
		Debug.Log(printContent);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
