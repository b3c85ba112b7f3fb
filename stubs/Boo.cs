// Stand-in for the UnityScript runtime (Boo.Lang.Runtime and UnityScript.Lang) that the scripts
// converted from UnityScript call for late-bound operations: only the members src/ calls.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object op_Addition(string lhs, object rhs)
		{
			return lhs + Convert.ToString(rhs, CultureInfo.InvariantCulture);
		}

		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		/// <summary>Indexes an array or list with its default indexer (name "").</summary>
		public static object GetSlice(object target, string name, object[] args)
		{
			return ((IList)target)[UnboxInt32(args[0])];
		}

		public static object Coerce(object value, Type toType)
		{
			return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		/// <summary>
		/// A late-bound call, static where the target is a Type: the first method of that name whose
		/// parameters take the arguments, with a params array filled from the trailing ones.
		/// </summary>
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			var type = target as Type ?? target.GetType();
			var flags = BindingFlags.Public | (target is Type ? BindingFlags.Static : BindingFlags.Instance);
			var candidates = type.GetMethods(flags).Where(method => method.Name == name).ToList();
			foreach (var expand in new[] { false, true })
				foreach (var method in candidates)
				{
					var call = Fit(method.GetParameters(), args, expand);
					if (call != null) return method.Invoke(target is Type ? null : target, call);
				}
			throw new MissingMethodException(type.Name, name);
		}

		static object[] Fit(ParameterInfo[] parameters, object[] args, bool expand)
		{
			if (!expand)
				return parameters.Length == args.Length && parameters.Select((p, i) => Takes(p.ParameterType, args[i])).All(ok => ok) ? args : null;
			var last = parameters.LastOrDefault();
			if (last == null || !last.IsDefined(typeof(ParamArrayAttribute)) || args.Length < parameters.Length - 1) return null;
			var element = last.ParameterType.GetElementType();
			var rest = Array.CreateInstance(element, args.Length - parameters.Length + 1);
			for (int i = 0; i < args.Length; i++)
			{
				if (!Takes(i < parameters.Length - 1 ? parameters[i].ParameterType : element, args[i])) return null;
				if (i >= parameters.Length - 1) rest.SetValue(args[i], i - parameters.Length + 1);
			}
			return args.Take(parameters.Length - 1).Append(rest).ToArray();
		}

		static bool Takes(Type type, object arg)
		{
			return arg == null ? !type.IsValueType : type.IsInstanceOfType(arg);
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value, CultureInfo.InvariantCulture);
		}
	}
}
