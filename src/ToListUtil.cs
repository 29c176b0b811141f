/*
 * Copies any sequence into a new List in enumeration order.
 */
using System.Collections.Generic;

public class ToListUtil{

    public static List<T> ToList<T>(IEnumerable<T> source)
    {
        List<T> resultList = new List<T>();
        foreach (T item in source)
        {
            resultList.Add(item);
        }
        return resultList;
    }
}
