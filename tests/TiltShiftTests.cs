using System;
using System.IO;
using Xunit;

public class TiltShiftTests {
	private static string Run( params string[] args) {
		var output = new StringWriter();
		Console.SetOut( output);
		typeof( Program).Assembly.EntryPoint.Invoke( null, new object[] { args });
		return output.ToString();
	}

	[Fact]
	public void ZeroDownScaleOnlyCopies() {
		Assert.Equal( "BlitFullscreenTriangle source destination\n", Run( "1920", "1080", "downScale=0"));
	}

	[Fact]
	public void EachLayerHalvesAndIsReleased() {
		Assert.EndsWith( "GetTemporaryRT 1 480 270 0 Bilinear Default\nBlit 2 1\nSetGlobalTexture _BlurTex 1\nSetGlobalVector 100 (2, 3, 4, 3)\n"
			+ "BlitFullscreenTriangle 2 destination Hidden/Custom/TiltShift 0\nBlit destination 2\nReleaseTemporaryRT 1\nReleaseTemporaryRT 2\n",
			Run( "1920", "1080", "downScale=3", "curve=4", "intensity=3"));
	}

	[Fact]
	public void KeywordsFollowTheSettings() {
		Assert.StartsWith( "EnableShaderKeyword DEBUG\nDisableShaderKeyword FASTMODE\n", Run( "8", "8", "debug=true"));
	}
}
