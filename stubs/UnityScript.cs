// Stand-in for the UnityScript runtime's Array (a growable list of objects).
using System;
using System.Collections.Generic;

namespace UnityScript.Lang {
	public class Array {
		readonly List<object> items = new List<object>();
		public Array() {}
		public Array(System.Array source) { foreach(object o in source) items.Add(o); }
		public static implicit operator Array(System.Array source) { return new Array(source); }
		public int length { get { return items.Count; } }
		/// <summary>
		/// The indexer is read-only in this stub, while UnityScript's Array also lets an element be
		/// set by index.
		/// </summary>
		public object this[int index] { get { return items[index]; } }
		public void Add(object value) { items.Add(value); }
		public object Shift() { object first = items[0]; items.RemoveAt(0); return first; }
		public void Reverse() { items.Reverse(); }
		public System.Array ToBuiltin(Type type) {
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for(int i = 0; i < items.Count; i++) result.SetValue(items[i], i);
			return result;
		}
	}
}
