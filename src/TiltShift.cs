/*
 * Applies a repeated shader blur as a post-processing effect after the stack. Render copies the
 * source into a full-size buffer, then on each of downScale passes copies that buffer into a
 * smaller texture, draws the shader pass from the buffer into the destination and copies the
 * destination back into the buffer, so each pass builds on the last. A downScale of zero plainly
 * copies source to destination.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;

namespace TorneRen {
	[Serializable]
	[PostProcess(typeof(TiltShiftRenderer), PostProcessEvent.AfterStack, "Custom/TiltShift", false)]
	public sealed class TiltShift : PostProcessEffectSettings {
		
		[Range(0, 8)] public IntParameter downScale = new IntParameter { value = 2 };
		[Range( 1f, 10f)] public FloatParameter curve = new FloatParameter { value = 2f };
		[Range( 1f, 4f)] public FloatParameter intensity = new FloatParameter { value = 2f };
		
		public BoolParameter fastmode = new BoolParameter { value = false };
		
		[Header( "DEBUG"), Space( 10)]
		public BoolParameter debug = new BoolParameter { value = false };
	}

	public sealed class TiltShiftRenderer : PostProcessEffectRenderer<TiltShift> {
		
		private Shader _shader;

		/// <summary>
		/// Fixed integers name the two temporary render textures directly; _bufferID holds the
		/// running result and _downID the scaled copy.
		/// </summary>
		private readonly int _downID = 1, _bufferID = 2;
		
		private int _parameterID;

		public override void Init() {
			_shader = Shader.Find( "Hidden/Custom/TiltShift");
			_parameterID = Shader.PropertyToID( "_Parameter");
		}

		public override void Release() {
			base.Release();
		}

		public override void Render( PostProcessRenderContext context) {
			var cmd = context.command;
			var sheet = context.propertySheets.Get( _shader);
			
			if( settings.downScale == 0) {
				cmd.BlitFullscreenTriangle( context.source, context.destination);
				return;
			}

			// X stays unset here and is filled with the pass index inside the loop.
			var parameter = new Vector4 {
				y = settings.downScale,
				z = settings.curve,
				w = settings.intensity
			};

			ToggleKeyword( settings.debug, "DEBUG");
			ToggleKeyword( settings.fastmode, "FASTMODE");
			
			void ToggleKeyword( bool value, string keyword) {
				if( value) context.command.EnableShaderKeyword( keyword);
				else context.command.DisableShaderKeyword( keyword);
			}
			
			cmd.GetTemporaryRT( _bufferID, context.width, context.height, 0, FilterMode.Bilinear, context.sourceFormat);
			cmd.Blit( context.source, _bufferID);
			
			for( var layer = 0; layer < settings.downScale; layer++) {

				// Each pass halves the size again: at 1920x1080, layer 0 gives 1920x1080 and layer
				// 2 gives 480x270.
				cmd.GetTemporaryRT( _downID, context.width >> layer, context.height >> layer, 0, FilterMode.Bilinear, context.sourceFormat);
				cmd.Blit( _bufferID, _downID);

				cmd.SetGlobalTexture( "_BlurTex", _downID);
				parameter.x = layer;
				cmd.SetGlobalVector( _parameterID, parameter);
				
				cmd.BlitFullscreenTriangle( _bufferID, context.destination, sheet, 0);
				
				// The buffer then holds this pass's output, which the next pass scales and blurs
				// again.
				cmd.Blit( context.destination, _bufferID);
				cmd.ReleaseTemporaryRT( _downID);
			}
			
			cmd.ReleaseTemporaryRT( _bufferID);
		}
	}
}
