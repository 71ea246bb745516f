namespace SellaTo.Info.Compositions
{
	using System;
	using SellaTo.Info.Data;
	using SellaTo.Info.TypedKeys;

	/// <summary>
	/// Base pairing of a typed key with its data object. Both are required and fixed after
	/// construction.
	/// </summary>
	public abstract class Composition<KEY, DATA> : IEquatable<Composition<KEY, DATA>>
		where KEY : TypedKey
		where DATA : DataObject
	{
		public Composition(KEY key, DATA data)
		{
			if (key  == null) { throw new ArgumentNullException(nameof(key)); }
			if (data == null) { throw new ArgumentNullException(nameof(data)); }

			this.Key  = key;
			this.Data = data;
		}

		public KEY Key { get; }
		public DATA Data { get; }

		/// <summary>
		/// Equal only when both key and data are equal. Object.Equals and GetHashCode follow it,
		/// as the set operations of LINQ (the selection wizard's union, intersection...) use them.
		/// </summary>
		public bool Equals(Composition<KEY, DATA> other)
		{
			if (other == null) { return false; }
			return this.Key.Equals(other.Key) && this.Data.Equals(other.Data);
		}

		public override bool Equals(object obj) { return this.Equals(obj as Composition<KEY, DATA>); }

		public override int GetHashCode() { return this.Key.GetHashCode(); }
	}
}
