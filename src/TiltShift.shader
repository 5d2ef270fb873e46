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
		float2 uv = i.texcoord, d = exp2( p.x) / _ScreenParams.xy, e = float2( d.x, -d.y);
		// each layer takes over where the mask reaches it
		float mask = saturate( pow( abs( uv.y * 2 - 1), p.z) * p.w * p.y - p.x);
#if FASTMODE
		float4 blur = Blur( uv);
#else
		float4 blur = ( Blur( uv + d) + Blur( uv - d) + Blur( uv + e) + Blur( uv - e)) / 4;
#endif
#if DEBUG
		blur.r = 1;
#endif
		return lerp( SAMPLE_TEXTURE2D( _MainTex, sampler_MainTex, uv), blur, mask);
	}
	ENDHLSL
	SubShader {
		Cull Off ZWrite Off ZTest Always
		Pass {
			HLSLPROGRAM
			#pragma vertex VertDefault
			#pragma fragment Frag
			ENDHLSL
		}
	}
}
