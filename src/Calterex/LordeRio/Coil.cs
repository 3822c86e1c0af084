/*
 * Runs a coil calculation in a separately loaded copy of Calterex.LordeRio.dll found beside the
 * executing assembly, bridging this assembly's Coil, CoilInput and CoilOutput to the same-named
 * types in that copy. The static constructor resolves the constructors, the Compute method and the
 * property getter/setter pairs once; each Compute call then copies the input across, runs the
 * loaded Compute and copies the results back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Calterex.LordeRio
{
	class Coil
	{
		static ConstructorInfo coilConstructor;
		static ConstructorInfo inputConstructor;
		static ConstructorInfo outputConstructor;
		static MethodInfo computeMethod;
		static MethodInfo[][] inputMethods;
		static MethodInfo[][] outputMethods;

		static Coil()
		{
			string path = DalneZa.Helpers.GetExecutingAssemblyPath + @"\Calterex.LordeRio.dll";

			Assembly assembly = Assembly.LoadFile( path );
			
			Type type = assembly.GetType( typeof(Coil).FullName );
			coilConstructor = type.GetConstructor( Type.EmptyTypes );
		    computeMethod = type.GetMethod( "Compute" );

			Type inputType = assembly.GetType( typeof(CoilInput).FullName );
			inputConstructor = inputType.GetConstructor( Type.EmptyTypes );
			inputMethods = GetMethods( typeof(CoilInput), inputType );

			Type outputType = assembly.GetType( typeof(CoilOutput).FullName );
			outputConstructor = outputType.GetConstructor( Type.EmptyTypes );
			outputMethods = GetMethods( outputType, typeof(CoilOutput) );
		}

		/// <summary>
		/// Pairs each public property of src with the same-named property of dest as getter then
		/// setter, so Copy can move values by name in src's property order.
		/// </summary>
		static MethodInfo[][] GetMethods( Type src, Type dest )
		{
			List<MethodInfo[]> result = new List<MethodInfo[]>();
			PropertyInfo[] pis = src.GetProperties();

			foreach( PropertyInfo spi in pis )
			{
				PropertyInfo dpi = dest.GetProperty( spi.Name );
				result.Add( new MethodInfo[] { spi.GetGetMethod(), dpi.GetSetMethod() });
			}

			return result.ToArray();
		}

		void Copy( object src, object dest, MethodInfo[][] methods )
		{
			foreach( MethodInfo[] mis in methods )
			{
				object val = mis[0].Invoke( src, null );
				mis[1].Invoke( dest, new object[] { val } );
			}
		}

		/// <summary>
		/// Fresh loaded-assembly input, output and coil objects are made on every call, so nothing
		/// carries over between calls.
		/// </summary>
		public void Compute( CoilInput input, CoilOutput output )
		{
			object ci = inputConstructor.Invoke( null );
			Copy( input, ci, inputMethods );

			object co = outputConstructor.Invoke( null );
			object coil = coilConstructor.Invoke( null );
			computeMethod.Invoke( coil, new object[] { ci, co } );
			Copy( co, output, outputMethods );
		}
	}
}
