/*
 * Integer comparers for ascending and descending order, and an in-place exchange sort driven by a
 * caller-supplied swap test.
 */
using System;
using System.Collections.Generic;

//排序工具
public class SortUtil
{
    /// <summary>
    /// Returns -1 when a is larger, so larger values sort first; e.g. (5, 3) gives -1.
    /// </summary>
    public static int CompareDescending(int a, int b)
    {
        if (a > b)
        {
            return -1;
        }
        else if (a < b)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    public static int CompareAscending(int a, int b)
    {
        if (a > b)
        {
            return 1;
        }
        else if (a < b)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    public static void ListSort<T>(ref List<T> list, Func<T, T, bool> condition)
    {
        for (int i = 0; i < list.Count - 1; i++)
        {
            for (int j = i + 1; j < list.Count; j++)
            {
                // Swaps whenever condition is true, so it must return true when the first argument
                // belongs after the second; cost grows with the square of the count.
                if (condition(list[i], list[j]))
                {
                    T tmp = list[i];
                    list[i] = list[j];
                    list[j] = tmp;
                }
            }
        }
    }
}
