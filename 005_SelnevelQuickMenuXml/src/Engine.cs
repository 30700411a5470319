/*
 * Creates an instance of a generic collection type, or of a subclass of one, through reflection,
 * then adds elements to it. The constructor walks up the base types to find the generic type,
 * whose type arguments define what Add expects. Each Add call converts its string arguments to
 * those argument types and invokes the type's Add method on the same instance. Instance then
 * exposes the filled collection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Selnevel.QuickMenu.Xml
{
    /// <summary>
    /// 型情報からコレクションを生成し、要素を追加します
    /// </summary>
    internal class Engine
    {
        private Type _Type;

        private Type _GenericType;

        private object _Instance;

        private readonly List<Type> BaseParameterTypes = new List<Type>() { typeof(string), typeof(int) };

        internal Engine(Type type)
        {
            _Type = type;
            _GenericType = type;

            // For Entries (Dictionary<int,string>) this stops at Dictionary<int,string>. A type
            // with no generic ancestor eventually reaches a null BaseType, and the loop condition
            // then throws.
            while (!_GenericType.IsGenericType)
            {
                _GenericType = _GenericType.BaseType;
            }

            // The type must have a public parameterless constructor.
            _Instance = _Type.InvokeMember(null, BindingFlags.CreateInstance, null, null, new object[0]);
        }

        internal void Add(params object[] arguments)
        {
            object[] parameters = makeParameters(arguments);

            _Type.InvokeMember("Add", BindingFlags.InvokeMethod, null, _Instance, parameters);
        }

        private object[] makeParameters(object[] arguments)
        {
            Type[] genericArguments = _GenericType.GetGenericArguments();
            // The argument count must equal the number of generic arguments. Example: for
            // Dictionary<int,string>, Add("3","x") becomes Add(3,"x").
            if (arguments.Length != genericArguments.Length)
            {
                throw new NotSupportedException();
            }

            object[] parameters = new object[arguments.Length];
            for (int i = 0; i < arguments.Length; i++)
            {
                parameters[i] = ParseArgument(arguments[i], genericArguments[i]);
            }
            return parameters;
        }

        private object ParseArgument(object obj, Type type)
        {
            // Only string and int target types are accepted; any other type throws
            // NotImplementedException.
            if (!BaseParameterTypes.Contains(type))
            {
                throw new NotImplementedException("実装してません");
            }

            if (typeof(int) == type)
            {
                // For int targets the argument must be a string; otherwise the cast throws, and
                // int.Parse throws on non-numeric text.
                obj = int.Parse((string)obj);
            }

            if (typeof(bool) == type)
            {
                obj = (string)obj == "1";
            }

            return obj;
        }

        internal object Instance
        {
            get { return _Instance; }
        }
    }
}
