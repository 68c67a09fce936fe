using UnityEngine;

/// <summary>
/// The GUI is laid out for an 800x480 screen; these scale a position or size from that layout to
/// the real screen.
/// </summary>
public static class Utils
{
	public static float getX(float x)
	{
		return x*Screen.width/800f;
	}

	public static float getY(float y)
	{
		return y*Screen.height/480f;
	}
}
