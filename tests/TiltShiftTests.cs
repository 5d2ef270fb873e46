/*
 * Runs the example's entry point with a width, a height and name=value settings, captures what it
 * prints, and checks the recorded command lines against the expected output.
 */
using Xunit;

public class TiltShiftTests {
	private static string Run( params string[] args) {
		var output = new System.IO.StringWriter();
		System.Console.SetOut( output);
		typeof( Program).Assembly.EntryPoint.Invoke( null, [args]);
		return output.ToString();
	}

	[Fact]
	public void ZeroDownScaleOnlyCopies() => Assert.Equal( "BlitFullscreenTriangle source destination\n", Run( "8", "4", "downScale=0"));

	[Fact]
	public void EachLayerHalvesAndIsReleased() => Assert.EndsWith( "GetTemporaryRT 1 2 1 0 Bilinear Default\nBlit 2 1\nSetGlobalTexture _BlurTex 1\nSetGlobalVector 100 (2, 3, 4, 2)\n"
		+ "BlitFullscreenTriangle 2 destination Hidden/Custom/TiltShift 0\nBlit destination 2\nReleaseTemporaryRT 1\nReleaseTemporaryRT 2\n", Run( "8", "4", "downScale=3", "curve=4"));

	[Fact]
	public void KeywordsFollowTheSettings() => Assert.StartsWith( "EnableShaderKeyword DEBUG\nDisableShaderKeyword FASTMODE\n", Run( "8", "4", "debug=true"));
}
