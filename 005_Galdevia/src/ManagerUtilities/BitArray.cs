/*
 * Stores bits packed eight to a byte in a natively allocated buffer, which Dispose(true) frees
 * through FreeData and nulls. Bit pos lives in byte pos >> 3 under mask 1 << (pos & 7).
 */
using System;
using System.Runtime.InteropServices;

namespace ManagerUtilities
{
    public partial class BitArray : IDisposable
    {
        public unsafe byte* m_data;
        public int m_numBytes = 32;

        public unsafe BitArray(int numBits)
        {
            // Rounds up to whole bytes: 10 bits gives (10 + 7) >> 3 = 2 bytes.
            m_numBytes = (numBits + 7) >> 3;
            m_data = (byte*)Module1.@new((uint)m_numBytes);
            Reset(false);
        }

        public unsafe BitArray()
        {
            m_data = (byte*)Module1.@new((uint)m_numBytes);
            Reset(false);
        }

        private unsafe void FreeData()
        {
            Module1.delete((void*)m_data);
            m_data = null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetBit(int pos)
        {
            int num = pos >> 3;
            if (num < m_numBytes)
            {
                return (m_data[num] & (1 << (pos & 7))) != 0;
            }
            // Any byte index at or past m_numBytes reads as false, so pos 16 on a 2-byte array
            // returns false.
            return false;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                FreeData();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
