// Stand-in for UnityScript.Lang, the runtime library of Unity's JavaScript, not the library itself:
// the growable Array and the late-bound calls of UnityRuntimeServices that src/ uses.
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();
		public int length => items.Count;
		public object this[int index] { get => items[index]; set => items[index] = value; }
		public int Push(object value) { items.Add(value); return items.Count; }
		public void Remove(object value) => items.RemoveAll(item => Equals(item, value));
		public void Clear() => items.Clear();
		public IEnumerator GetEnumerator() => new Enumerator(this);

		// Walks by index, so the list may change while it is walked; Set writes back the current item.
		internal sealed class Enumerator : IEnumerator
		{
			readonly Array array;
			int index = -1;
			internal Enumerator(Array array) { this.array = array; }
			public object Current => array.items[index];
			public bool MoveNext() => ++index < array.items.Count;
			public void Reset() => index = -1;
			internal void Set(object value) => array.items[index] = value;
		}
	}

	public class UnityRuntimeServices : RuntimeServices
	{
		// A late-bound call; a returned IEnumerator runs as a coroutine on the script, as UnityScript does.
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			object result = RuntimeServices.Invoke(target, name, args);
			if (result is IEnumerator routine && scriptBaseType.IsInstanceOfType(target)) ((MonoBehaviour)target).StartCoroutine_Auto(routine);
			return result;
		}

		public static IEnumerator GetEnumerator(object collection) => ((IEnumerable)collection).GetEnumerator();

		// Writes the loop variable back into the collection being walked.
		public static void Update(IEnumerator enumerator, object newValue)
		{
			if (enumerator is Array.Enumerator walker) walker.Set(newValue);
		}

		// A change to a member of a value that was read from a member: written back by
		// PropagateValueTypeChanges.
		public class MemberValueTypeChange
		{
			readonly object target, value;
			readonly string member;
			public MemberValueTypeChange(object target, string member, object value) { this.target = target; this.member = member; this.value = value; }
			public static implicit operator ValueTypeChange(MemberValueTypeChange change) => new ValueTypeChange(change.target, change.member, change.value);
		}
	}
}
