using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Faster alternative to List.
/// </summary>
public class QuickList<T>
{
	public QuickList()
	{
		m_buffer = new T[8];
	}

	public QuickList(int capacity)
	{
		m_buffer = new T[capacity];
	}
	/// <summary>
	/// Array containing the elements, exposed for faster direct access.
	/// Note that after you alter the array you should call the Trim() function to update the list's 'size'.
	/// </summary>

	public T[] m_buffer;

	/// <summary>
	/// List's element count. This is different from the length, which is the size of the buffer.
	/// </summary>
	public int m_size = 0;

	public int Count { get { return m_size; } }

	#region 数组功能

	/// <summary>
	/// Add the specified item to the end of the list.
	/// </summary>
	public void Add(T item)
	{
		// The buffer can be null after Release, or after ToArray on an empty list.
		if (m_buffer == null || m_size == m_buffer.Length) AllocateMore();
		m_buffer[m_size++] = item;
	}

	/// <summary>
	/// Allocate enough space to accommodate 'growBy' entries.
	/// </summary>
	private void AllocateMore()
	{
		// Capacity doubles with a floor of 32: null gives 32, 8 gives 32, and 32 gives 64.
		T[] newList = (m_buffer == null) ? new T[32] : new T[Mathf.Max(m_buffer.Length << 1, 32)];
		if (m_buffer != null && m_size > 0) m_buffer.CopyTo(newList, 0);
		m_buffer = newList;
	}

	/// <summary>
	/// Trim the unnecessary memory, resizing the buffer to be of 'Length' size.
	/// Call this function only if you are sure that the buffer won't need to resize anytime soon.
	/// </summary>

	private void Trim()
	{
		// With no items the buffer becomes null, so ToArray returns null for an empty list.
		// Otherwise the buffer is cut to exactly Count.
		if (m_size > 0)
		{
			if (m_size < m_buffer.Length)
			{
				T[] temp = new T[m_size];
				for (int i = 0; i < m_size; ++i) temp[i] = m_buffer[i];
				m_buffer = temp;
			}
		}
		else
		{
			m_buffer = null;
		}
	}

	/// <summary>
	/// Clear the array by resetting its size to zero. Note that the memory is not actually released.
	/// </summary>

	public void Clear() { m_size = 0; }
	/// <summary>
	/// The next Add after this allocates a fresh buffer of 32.
	/// </summary>
	public void Release() { m_size = 0; m_buffer = null; }

	/// <summary>
	/// Remove the specified item from the list. Note that RemoveAt() is faster and is advisable if you already know the index.
	/// </summary>

	public void Remove(T item)
	{
		if (m_buffer != null)
		{
			EqualityComparer<T> comp = EqualityComparer<T>.Default;

			for (int i = 0; i < m_size; ++i)
			{
				// Only the first equal item is removed. Later items shift down one slot, so order
				// is kept.
				if (comp.Equals(m_buffer[i], item))
				{
					--m_size;
					m_buffer[i] = default(T);
					for (int b = i; b < m_size; ++b) m_buffer[b] = m_buffer[b + 1];
					return;
				}
			}
		}
	}

	/// <summary>
	/// Remove an item at the specified index.
	/// </summary>

	public void RemoveAt(int index)
	{
		// Indexes at or past Count are ignored. A negative index reaches the array and throws.
		if (m_buffer != null && index < m_size)
		{
			--m_size;
			m_buffer[index] = default(T);
			for (int b = index; b < m_size; ++b) m_buffer[b] = m_buffer[b + 1];
		}
	}

		/// <summary>
	/// Convert the list to an array. Trim() is called automatically.
	/// </summary>

	public T[] ToArray() { Trim(); return m_buffer; }


	/// <summary>
	/// Direct array access.
	/// </summary>

	public T this[int i]
	{
		// Count is not checked here. Slots past Count hold old or default values.
		get { return m_buffer[i]; }
		set { m_buffer[i] = value; }
	}

	#endregion
}
