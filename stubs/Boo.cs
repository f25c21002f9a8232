// A plain stand-in for the Boo and UnityScript runtime libraries: only what the compiled scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
    /// <summary>A compiled generator: each walk gets a fresh enumerator.</summary>
    public abstract class GenericGenerator<T> : IEnumerable<T>
    {
        public abstract IEnumerator<T> GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A compiled generator's body: MoveNext switches on _state and hands out each value by Yield.</summary>
    public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
    {
        protected int _state;
        protected T _current;

        public T Current => _current;
        object IEnumerator.Current => _current;

        public abstract bool MoveNext();

        public void Reset() => throw new NotSupportedException();

        public void Dispose() { }

        protected bool Yield(int state, T value)
        {
            _state = state;
            _current = value;
            return true;
        }
    }
}

namespace Boo.Lang.Runtime
{
    /// <summary>Only a using names this namespace; a type is what makes it exist.</summary>
    internal static class Placeholder { }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(string value) => int.Parse(value);
    }
}
