// The host's part: runs the renderer that [PostProcess] names for one frame and prints its commands.
using System;
using System.Reflection;
using TorneRen;
using UnityEngine.Rendering.PostProcessing;

var settings = new TiltShift();
foreach( var argument in args[2..]) {
	var pair = argument.Split( '=');
	dynamic parameter = typeof( TiltShift).GetField( pair[0]).GetValue( settings);
	parameter.value = Convert.ChangeType( pair[1], parameter.value.GetType());
}
dynamic renderer = Activator.CreateInstance( typeof( TiltShift).GetCustomAttribute<PostProcessAttribute>().renderer);
renderer.settings = settings;
var context = new PostProcessRenderContext { width = int.Parse( args[0]), height = int.Parse( args[1]) };
renderer.Init();
renderer.Render( context);
renderer.Release();
foreach( var line in context.command.lines) Console.WriteLine( line);
