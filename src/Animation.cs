/*
 * Plain data for a layered animation: a clip with a duration and step holds timed layers, each
 * carrying position, rotation, scale and alpha samples.
 */
using UnityEngine;

public struct AnimationAE {
    public string name;
    public float duration;
    public float step;
    public AnimationAELayer[] layers;
}
public struct AnimationAELayer {
	public string name;
    public float start;
    public float end;
	public AnimationAEProperty[] properties;
}
public struct AnimationAEProperty {
    public float x;
    public float y;
    public float rotation;
    public float scaleX;
    public float scaleY;
    public float alpha;	
}
