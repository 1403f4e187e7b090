// Stand-in for the C runtime and C++/CLI start-up pieces that the module's start-up code in
// Module1.cs refers to: the string root and object slots held by GC handles, the language-support
// record, the module-load exception and the per-domain exit lists. Nothing runs them; they are
// only compiled.
using System;
using System.Runtime.InteropServices;

/// <summary>Four bytes that hold a GC handle to a string.</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct GCStringRoot { }

namespace CrtImplementationDetails
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	public struct LanguageSupport { }

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	public struct GCObjectRoot { }

	public class ThisModule { }

	public class ModuleLoadException : Exception
	{
		public ModuleLoadException(string message, Exception inner) : base(message, inner) { }
	}
}

internal unsafe partial class Module1
{
	internal static int initializedCount;
	internal static delegate*<void>* onExitBegin;
	internal static delegate*<void>* onExitEnd;
	internal static uint onExitListSize;
	internal static delegate*<void>* __onexitbegin_app_domain;
	internal static delegate*<void>* __onexitend_app_domain;
	internal static uint __exit_list_size_app_domain;
	private static bool _initialized;

	internal static bool IsInitialized()
	{
		return _initialized;
	}

	internal static void Initialize()
	{
		_initialized = true;
	}

	internal static void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* language)
	{
		EnsureInitialized();
		_initatexit_app_domain();
	}

	/// <summary>Undoes the start-up count raised before InitializeLanguageSupport.</summary>
	internal static void CleanupLanguageSupport(CrtImplementationDetails.LanguageSupport* language, Exception exception)
	{
		System.Threading.Interlocked.Decrement(ref initializedCount);
	}

	internal static void ThrowModuleLoadException(string message, Exception inner)
	{
		throw new CrtImplementationDetails.ModuleLoadException(message, inner);
	}

	/// <summary>The pointers of the exit lists are kept as they are.</summary>
	internal static void* _encode_pointer(void* pointer)
	{
		return pointer;
	}

	/// <summary>Appends a function to the domain's exit list, while it has room.</summary>
	internal static int _atexit_m_appdomain(delegate*<void> function)
	{
		if (__onexitbegin_app_domain == null || (uint)(__onexitend_app_domain - __onexitbegin_app_domain) >= __exit_list_size_app_domain)
			return -1;
		*__onexitend_app_domain = function;
		__onexitend_app_domain++;
		return 0;
	}

	/// <summary>Runs the domain's exit list, last in first.</summary>
	internal static void AppDomainExitCallback()
	{
		while (__onexitend_app_domain != null && __onexitend_app_domain != __onexitbegin_app_domain)
		{
			__onexitend_app_domain--;
			(*__onexitend_app_domain)();
		}
	}

	internal static void StoreObjectSlot(CrtImplementationDetails.GCObjectRoot* slot, object value)
	{
		*(int*)slot = (int)(IntPtr)GCHandle.Alloc(value);
	}

	/// <summary>The message of an exception object: the string whose address lies at +0.</summary>
	internal static sbyte* GetExceptionText(std.WhatString* what)
	{
		return (sbyte*)*(int*)what;
	}
}
