/*
 * A stack over an array that starts with 8 slots and doubles when full, letting the indexer read
 * any element, counting from the bottom.
 */
using System;


using QUT.Gppg;
using GuideExp;

namespace QUT.Gppg
{
  public class PushdownPrefixState<T>
  {
    private int tos;
    private T[] array = new T[8];

    public PushdownPrefixState()
    {
    }

    public T this[int index]
    { 
      get {
	return array[index];
      }
    }

    public int Depth
    {
      get {
	return tos;
      }
    }

    internal void Push(T value)
    {
      if (tos >= array.Length) {
	T[] newArray = 
	  new T[array.Length * 2];
	// Only the tos used slots are copied; for example, the ninth push grows the array from 8 to 16
	// slots.
	Array.Copy(array, newArray, tos);
	array = newArray;
      }
      array[tos++] = value;
    }

    internal T Pop() {
      T value = array[--tos];
      // Clears the slot so the popped value is not kept alive; Pop and TopElement need a non-empty
      // stack.
      array[tos] = default(T);
      return value;
    }

    internal T TopElement() {
      return array[tos-1];
    }

    internal bool IsEmpty() {
      return tos == 0;
    }
  }
}
