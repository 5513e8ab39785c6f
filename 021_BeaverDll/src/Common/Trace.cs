using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections;


namespace BeaverDll.Common
{
	public class Trace
	{
		/// <summary>
		/// The Conditional attribute removes every call site, argument evaluation included, unless
		/// TRACE is defined where the caller is compiled, so side effects in arguments must not be
		/// relied on.
		/// </summary>
		[Conditional("TRACE")]
		public static void Msg(string msg)
		{
		}

		// Messages with a string and at least zero argument

		[Conditional("TRACE")]
		public static void Msg(string msg, params object[] list)
		{
		}

	}

	/// <summary>
	/// Generic association class
	/// </summary>
	/// <typeparam name="Key">Key type</typeparam>
	/// <typeparam name="Val">Value type</typeparam>
	public class KeyValue<Key, Val>
	{
		public Key	mKey;
		public Val	mValue;

		public KeyValue(Key key, Val value)
		{
			mKey = key;
			mValue = value;
		}
	};
		
	
	/// <summary>
	/// Holds complex key-value pair
	/// </summary>
	public class KeyValuePair_
	{
		public Object	mKeyObj;
		public Object	mValueObj;

		public KeyValuePair_(Object keyObj, Object valueObj)
		{
			mKeyObj = keyObj;
			mValueObj = valueObj;
		}
	};


	/// <summary>
	/// Holds collection of KeyValuePair_ objects
	/// </summary>
	public class TwoObjsCollection : CollectionBase
	{
		public TwoObjsCollection()
		{
		}

		public int Add(KeyValuePair_ kvp)
		{
			return List.Add(kvp);
		}

		public int IndexOf(KeyValuePair_ kvp)
		{
			return List.IndexOf(kvp);
		}

		/// <summary>
		/// Matching uses reference equality, and a missing pair is ignored.
		/// </summary>
		public void Remove(KeyValuePair_ kvp)
		{
			List.Remove(kvp);
		}

		/// <summary>
		/// The getter casts, so an element of another type that got in through the IList interface
		/// throws InvalidCastException here.
		/// </summary>
		public KeyValuePair_ this[int i] 
		{
			get { return (KeyValuePair_)List[i]; } 
			set { List[i] = value; } 
		}
	}


	/// <summary>
	/// Holds a unit of measure and its factor with respect to SI
	/// </summary>
	public class UnitOfMeasure
	{
		public double	dFactor;

		public UnitOfMeasure()
		{
			// Defaults to 1.0, meaning the unit equals its SI unit.
			dFactor = 1.0;
		}
	}
}
