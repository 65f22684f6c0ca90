using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Com.Ralvirix.Obdavia.Utility
{
    /// <summary>Small shared helpers: clamping, byte order, struct and string conversions.</summary>
    public static class CommonUtils
    {
        /// <summary>Clamps the value into [min, max].</summary>
        public static double AdjustValue(double value, double min, double max)
        {
            return Math.Max(min, Math.Min(max, value));
        }

        /// <summary>True when both collections hold the same items the same number of times, in any order; two nulls are equal.</summary>
        public static bool AreEqualCollectionItems<T>(IEnumerable<T> a, IEnumerable<T> b)
        {
            if (a == null || b == null)
            {
                return a == null && b == null;
            }
            var rest = a.ToList();
            return b.All(rest.Remove) && rest.Count == 0;
        }

        /// <summary>Deletes a folder, or a file, at the path; errors are ignored.</summary>
        public static void DeleteDirectoryIgnoreError(string path)
        {
            try
            {
                FileUtils.ForceDeleteDirectory(path);
                FileUtils.ForceDeleteFile(path);
            }
            catch (Exception)
            {
            }
        }

        public static byte[] GetBigEndianByteArray(byte value) { return new[] { value }; }

        public static byte[] GetBigEndianByteArray(sbyte value) { return new[] { (byte)value }; }

        public static byte[] GetBigEndianByteArray(short value) { return new[] { (byte)(value >> 8), (byte)value }; }

        public static byte[] GetBigEndianByteArray(ushort value) { return new[] { (byte)(value >> 8), (byte)value }; }

        /// <summary>Reads a signed big-endian value of 1 or 2 bytes.</summary>
        public static short GetBigEndianInt16(byte[] src, int offset, int length)
        {
            return length == 1 ? (sbyte)src[offset] : (short)(src[offset] << 8 | src[offset + 1]);
        }

        /// <summary>Reads an unsigned big-endian value of 1 or 2 bytes.</summary>
        public static ushort GetBigEndianUInt16(byte[] src, int offset, int length)
        {
            return length == 1 ? src[offset] : (ushort)(src[offset] << 8 | src[offset + 1]);
        }

        /// <summary>The raw bytes (machine byte order) of an array of primitive values.</summary>
        public static byte[] GetBytes<T>(T[] values) where T : struct
        {
            var bytes = new byte[Buffer.ByteLength(values)];
            Buffer.BlockCopy(values, 0, bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>Marshals a struct of the given type from the bytes at startIndex; null when too few bytes remain.</summary>
        public static object GetObjectFromBytes(byte[] data, int startIndex, Type type)
        {
            int size = Marshal.SizeOf(type);
            if (data == null || startIndex < 0 || data.Length - startIndex < size)
            {
                return null;
            }
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(data, startIndex, ptr, size);
                return Marshal.PtrToStructure(ptr, type);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>Length in UTF-8 bytes, the unit the device name fields are limited in; 0 for null.</summary>
        public static int GetStringLength(string value)
        {
            return value == null ? 0 : Encoding.UTF8.GetByteCount(value);
        }

        /// <summary>Reverses the byte order of a 4-byte value.</summary>
        public static uint LittleToBigEndian(uint value)
        {
            return (value >> 24) | ((value >> 8) & 0xFF00) | ((value << 8) & 0xFF0000) | (value << 24);
        }

        /// <summary>Cuts the value down to the given number of decimals.</summary>
        public static double ToRoundDown(double value, int digits)
        {
            return MathUtils.Round(value, digits, RoundMode.Down);
        }
    }
}
