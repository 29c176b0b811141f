/*
 * Collects byte slices as copies in a linked list and joins them into a string on demand, one char
 * per byte.
 */
using System;
using System.Collections.Generic;

namespace UniLua
{
    class ByteStringBuilder
    {
    LinkedList<byte[]> BufList;
        /// <summary>
        /// Running sum of appended lengths, equal to the total bytes held in BufList, so ToString
        /// can size its char array exactly.
        /// </summary>
        int TotalLength;

        public ByteStringBuilder()
        {
            BufList = new LinkedList<byte[]>();
            TotalLength = 0;
        }
        /// <summary>
        /// Each byte becomes the char with the same value (0–255) and no text decoding is done. For
        /// example, bytes 72 and 105 give "Hi". With nothing appended it returns string.Empty.
        /// </summary>
        public override string ToString()
        {
            if (this.TotalLength <= 0)
            {
                return string.Empty;
            }
            char[] chars = new char[TotalLength];
            int charPos = 0;
            for (var node = this.BufList.First;
                node != null; node = node.Next)
            {
                byte[] bytes = node.Value;
                for (int i = 0; i < bytes.Length; ++i)
                {
                    chars[charPos++] = (char)(bytes[i]);
                }
            }
            return new string(chars);
        }
        /// <summary>
        /// Copies the slice, so later changes to the caller's buffer leave this builder unchanged.
        /// A start or length outside the array makes the allocation or Array.Copy throw. Returns
        /// this so calls can be chained.
        /// </summary>
        public ByteStringBuilder Append(byte[] bytes, int start, int length)
        {
            byte[] newBytes = new byte[length];
            Array.Copy(bytes, start, newBytes, 0, length);
            this.BufList.AddLast(newBytes);
            this.TotalLength += length;
            return this;
        }
    }
}
