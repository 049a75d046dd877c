// Stand-in for the Boo and UnityScript runtime helpers that converted scripts call (the Boo.Lang
// package is not served). Only the called members.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>A new array of elementType holding a, then b.</summary>
		public static Array AddArrays(Type elementType, Array a, Array b)
		{
			Array result = Array.CreateInstance(elementType, a.Length + b.Length);
			Array.Copy(a, 0, result, 0, a.Length);
			Array.Copy(b, 0, result, a.Length, b.Length);
			return result;
		}

		/// <summary>Compares by value.</summary>
		public static bool EqualityOperator(object a, object b) { return Equals(a, b); }
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static Type GetTypeOf(object o) { return o.GetType(); }
	}
}
