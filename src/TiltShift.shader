Shader "Hidden/Custom/TiltShift" {
	HLSLINCLUDE
	#include "Packages/com.unity.postprocessing/PostProcessing/Shaders/StdLib.hlsl"
	#pragma multi_compile __ DEBUG
	#pragma multi_compile __ FASTMODE
	TEXTURE2D_SAMPLER2D( _MainTex, sampler_MainTex);
	TEXTURE2D_SAMPLER2D( _BlurTex, sampler_BlurTex);
	float4 _Parameter;
	float4 Blur( float2 uv) { return SAMPLE_TEXTURE2D( _BlurTex, sampler_BlurTex, uv); }
	float4 Frag( VaryingsDefault i) : SV_Target {
		float4 p = _Parameter;
		float2 uv = i.texcoord, d = exp2( p.x) / _ScreenParams.xy;
		float4 blur = Blur( uv);
#if !FASTMODE
		blur = ( blur + Blur( uv + d) + Blur( uv - d)) / 3;
#endif
#if DEBUG
		blur.r = 1;
#endif
		return lerp( SAMPLE_TEXTURE2D( _MainTex, sampler_MainTex, uv), blur, saturate( pow( abs( uv.y * 2 - 1), p.z) * p.w * p.y - p.x));
	}
	ENDHLSL
	SubShader { Pass {
		Cull Off ZWrite Off ZTest Always
		HLSLPROGRAM
		#pragma vertex VertDefault
		#pragma fragment Frag
		ENDHLSL
	}}
}
