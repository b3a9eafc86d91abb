using System;
using System.Collections.Generic;
using System.IO;

namespace DravatroSerialization
{
    /// <summary>
    /// Writes and reads one value of a supported type (uint, int, string) in the BinaryWriter
    /// layout. A string is its length then its UTF-8 bytes, so two strings of equal length in ASCII
    /// take equal bytes.
    /// </summary>
    public static class DravatroSerializer<T>
    {
        static readonly Action<BinaryWriter, T> m_Write;
        static readonly Func<BinaryReader, T> m_Read;

        static DravatroSerializer()
        {
            if (typeof(T) == typeof(uint))
            {
                m_Write = (i_Writer, i_Value) => i_Writer.Write((uint)(object)i_Value);
                m_Read = i_Reader => (T)(object)i_Reader.ReadUInt32();
            }
            else if (typeof(T) == typeof(int))
            {
                m_Write = (i_Writer, i_Value) => i_Writer.Write((int)(object)i_Value);
                m_Read = i_Reader => (T)(object)i_Reader.ReadInt32();
            }
            else if (typeof(T) == typeof(string))
            {
                m_Write = (i_Writer, i_Value) => i_Writer.Write((string)(object)i_Value);
                m_Read = i_Reader => (T)(object)i_Reader.ReadString();
            }
            else
            {
                throw new NotSupportedException(typeof(T).Name);
            }
        }

        public static void Write(BinaryWriter i_Writer, T i_Value)
        {
            m_Write(i_Writer, i_Value);
        }

        public static void Read(BinaryReader i_Reader, ref T io_Value)
        {
            io_Value = m_Read(i_Reader);
        }
    }

    /// <summary>
    /// A dictionary as its count, then each key and value.
    /// </summary>
    public static class DravatroSerializer<TDict, TKey, TValue> where TDict : IDictionary<TKey, TValue>, new()
    {
        public static void Write(BinaryWriter i_Writer, TDict i_Value)
        {
            DravatroSerializer<int>.Write(i_Writer, i_Value.Count);
            foreach (KeyValuePair<TKey, TValue> l_entry in i_Value)
            {
                DravatroSerializer<TKey>.Write(i_Writer, l_entry.Key);
                DravatroSerializer<TValue>.Write(i_Writer, l_entry.Value);
            }
        }

        /// <summary>
        /// io_Value is replaced by a new dictionary of what was read.
        /// </summary>
        public static void Read(BinaryReader i_Reader, ref TDict io_Value)
        {
            int l_count = 0;
            DravatroSerializer<int>.Read(i_Reader, ref l_count);

            io_Value = new TDict();
            for (int i = 0; i < l_count; i++)
            {
                TKey l_key = default(TKey);
                TValue l_value = default(TValue);
                DravatroSerializer<TKey>.Read(i_Reader, ref l_key);
                DravatroSerializer<TValue>.Read(i_Reader, ref l_value);
                io_Value[l_key] = l_value;
            }
        }
    }
}
