// Plain stand-in for Unity and its post-processing stack (v2): it draws nothing, it keeps each command as a line.
using System;
using System.Collections.Generic;
using System.Dynamic;

namespace UnityEngine {
	public enum FilterMode { Bilinear }
	public enum RenderTextureFormat { Default }

	public struct Vector4 {
		public float x, y, z, w;
		public override string ToString() => $"({x}, {y}, {z}, {w})";
	}

	public sealed class Shader {
		private static readonly Dictionary<string, int> _ids = new();
		public string name;
		/// <summary>
		/// Any name yields a new shader, unlike Unity, which returns null for a shader it cannot
		/// find.
		/// </summary>
		public static Shader Find( string name) => new Shader { name = name };
		/// <summary>
		/// Ids count up from 100 by first request: the first name gets 100, the next 101.
		/// </summary>
		public static int PropertyToID( string name) => _ids.TryGetValue( name, out var id) ? id : _ids[name] = 100 + _ids.Count;
		public override string ToString() => name;
	}

	public sealed class RangeAttribute( float min, float max) : Attribute { }
	public sealed class HeaderAttribute( string header) : Attribute { }
	public sealed class SpaceAttribute( float height) : Attribute { }
}

namespace UnityEngine.Rendering {
	public sealed class CommandBuffer : DynamicObject {
		public readonly List<string> lines = new();
		public override bool TryInvokeMember( InvokeMemberBinder binder, object[] args, out object result) {
			lines.Add( binder.Name + " " + string.Join( " ", args));
			result = null;
			return true;
		}
	}
}

namespace UnityEngine.Rendering.PostProcessing {
	public enum PostProcessEvent { AfterStack }

	public sealed class PostProcessAttribute( Type renderer, PostProcessEvent eventType, string menuItem, bool allowInSceneView) : Attribute {
		public readonly Type renderer = renderer;
	}

	public class ParameterOverride<T> {
		public T value;
		public static implicit operator T( ParameterOverride<T> parameter) => parameter.value;
	}
	public sealed class IntParameter : ParameterOverride<int> { }
	public sealed class FloatParameter : ParameterOverride<float> { }
	public sealed class BoolParameter : ParameterOverride<bool> { }

	public class PostProcessEffectSettings { }

	public abstract class PostProcessEffectRenderer<T> where T : PostProcessEffectSettings {
		public T settings;
		public virtual void Init() { }
		public virtual void Release() { }
		public abstract void Render( PostProcessRenderContext context);
	}

	public sealed class PropertySheetFactory {
		/// <summary>
		/// Returns the shader itself, where Unity returns a PropertySheet.
		/// </summary>
		public Shader Get( Shader shader) => shader ?? throw new ArgumentNullException( nameof( shader));
	}

	public sealed class PostProcessRenderContext {
		public dynamic command = new CommandBuffer();
		public PropertySheetFactory propertySheets = new();
		public string source = "source", destination = "destination";
		public int width, height;
		public RenderTextureFormat sourceFormat;
	}
}
