using System.Collections.Generic;

public static class MathUtil
{
    /// <summary>
    /// Sorts the list in ascending order, in place, by bubble sort, and returns it.
    /// </summary>
    public static List<int> BubbleSort(List<int> list)
    {
        for (int i = 0; i < list.Count - 1; i++)
        {
            bool swapped = false;
            for (int j = 0; j < list.Count - 1 - i; j++)
            {
                if (list[j] > list[j + 1])
                {
                    int tmp = list[j];
                    list[j] = list[j + 1];
                    list[j + 1] = tmp;
                    swapped = true;
                }
            }
            if (!swapped)
                break;
        }
        return list;
    }
}
