using UnityEngine;

public static class StandardColor {
	// We use these definitions mainly for UI elements in the game
	public const string cWhite = "[ffffff]";
	public const string cBlack = "[2f2f2f]";
	
	/// <summary>
	/// Each code matches the v colour of the same name below, so change both together.
	/// </summary>
	public const string cOrange = "[ff7200]";
	public const string cRed = "[e80100]";
	public const string cGreen = "[25ae00]";
	public const string cLightGreen = "[96ff00]";
	public const string cBlue = "[0099cc]";
	public const string cPurple = "[ff26e4]";
	public const string cLightOrange = "[ffbb00]";
	
	// We use these colors for gameplay elements that we use in code
	public static Color vWhite = ParseColor(255, 255, 255);
	public static Color vBlack = ParseColor(47, 47, 47);
	
	public static Color vOrange = ParseColor(255, 114, 0);
	public static Color vRed = ParseColor(232, 1, 0);
	public static Color vGreen = ParseColor(37, 174, 0);
	public static Color vLightGreen = ParseColor(150, 255, 0);
	public static Color vBlue = ParseColor(0, 153, 204);
	public static Color vPurple = ParseColor(255, 38, 228);
	public static Color vLightOrange = ParseColor(255, 187, 0);
	
	
	/// <summary>
	/// Takes 0-255 channels: 255, 114, 0 becomes about 1, 0.447, 0.
	/// </summary>
	static Color ParseColor( float r, float g, float b) {
		Color output = new Color(r, g, b) / 255;
		// Dividing the Color also divides alpha, leaving 1/255, so it is reset to keep colours
		// opaque.
		output.a = 1;
		return output;
	}
}
