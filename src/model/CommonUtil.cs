/*
 * Extension that copies length elements, starting at index, into a new array; out-of-range
 * requests throw from Array.Copy.
 */
using System;

namespace BrisaRo.model
{
    public static class CommonUtil
    {
        public static T[] SubArray<T>(this T[] data, int index, int length)
        {
            T[] result = new T[length];
            Array.Copy(data, index, result, 0, length);
            return result;
        }
    }
}
