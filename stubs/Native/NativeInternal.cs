// Stand-in for the iOS player's "__Internal" native linkage: maps DllImport("__Internal") to the C stand-in libios_standin.so.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class NativeInternal
	{
		static readonly object gate = new object();
		static readonly HashSet<Assembly> mapped = new HashSet<Assembly>();
		static IntPtr library;

		/// Makes the assembly's DllImport("__Internal") functions resolve to libios_standin.so next
		/// to the running program (AppContext.BaseDirectory). Calling it again is harmless.
		public static void Map(Assembly assembly)
		{
			if (assembly == null) throw new ArgumentNullException(nameof(assembly));
			lock (gate)
			{
				if (!mapped.Add(assembly)) return;
				try
				{
					NativeLibrary.SetDllImportResolver(assembly, Resolve);
				}
				catch (InvalidOperationException)
				{
					// The assembly already has a resolver.
				}
			}
		}

		static IntPtr Resolve(string libraryName, Assembly assembly, DllImportSearchPath? searchPath)
		{
			if (libraryName != "__Internal") return IntPtr.Zero;
			lock (gate)
			{
				if (library == IntPtr.Zero)
					library = NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "libios_standin.so"));
				return library;
			}
		}
	}
}
