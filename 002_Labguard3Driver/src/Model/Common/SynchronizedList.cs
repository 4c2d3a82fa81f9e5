namespace Labguard3Driver.Model.Common
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Defines a thread safe list
	/// </summary>
	/// <typeparam name="T">Element type</typeparam>
	internal class SynchronizedList<T>
	{
		private readonly List<T> internalList;
		private readonly object lockList = new object();

		public SynchronizedList()
		{
			internalList = new List<T>();
		}

		/// <summary>
		///  Adds an object to the end of the list
		/// </summary>
		public void Add(T item)
		{
			lock (lockList)
			{
				internalList.Add(item);
			}
		}

		public void AddRange(IEnumerable<T> items)
		{
			lock (lockList)
			{
				internalList.AddRange(items);
			}
		}

		/// <summary>
		/// Gets the number of elements actually contained in the list
		/// </summary>
		public int Count
		{
			get
			{
				lock (lockList)
				{
					return internalList.Count;
				}
			}
		}

		/// <summary>
		/// Gets or sets the element at the specified index
		/// </summary>
		/// <param name="index">The zero-based index of the element to get or set</param>
		public T this[int index]
		{
			get
			{
				lock (lockList)
				{
					return internalList[index];
				}
			}
			set
			{
				lock (lockList)
				{
					internalList[index] = value;
				}
			}
		}

		/// <summary>
		/// Removes the first occurrence of a specific object from the list
		/// </summary>
		public void Remove(T item)
		{
			lock (lockList)
			{
				internalList.Remove(item);
			}
		}

		public T SingleOrDefault(Func<T, bool> predicate)
		{
			lock (lockList)
			{
				return internalList.SingleOrDefault(predicate);
			}
		}

		public IEnumerable<TResult> Select<TResult>(Func<T, TResult> selector)
		{
			lock (lockList)
			{
				return internalList.ToList().Select(selector);
			}
		}

		public T LastOrDefault()
		{
			lock (lockList)
			{
				return internalList.LastOrDefault();
			}
		}

		/// <summary>
		/// Removes all elements in the List
		/// </summary>
		public void Clear()
		{
			lock (lockList)
			{
				internalList.Clear();
			}
		}

		public bool Any(Func<T, bool> predicate)
		{
			lock (lockList)
			{
				return internalList.Any(predicate);
			}
		}

		public int FindIndex(Predicate<T> predicate)
		{
			lock (lockList)
			{
				return internalList.FindIndex(predicate);
			}
		}

		public List<T> ToList()
		{
			lock (lockList)
			{
				return internalList.ToList();
			}
		}

		public List<T> FindAll(Predicate<T> predicate)
		{
			lock (lockList)
			{
				return internalList.FindAll(predicate);
			}
		}
	}
}
