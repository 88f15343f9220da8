using System.Runtime.InteropServices;

namespace ManagerUtilities
{
    public partial class BitArray
    {
        /// <summary>
        /// Sets or clears one bit; positions past the allocated bytes are ignored, as GetBit reads
        /// them as false.
        /// </summary>
        public unsafe void SetBit(int pos, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            int num = pos >> 3;
            if (num < m_numBytes)
            {
                if (value)
                    m_data[num] |= (byte)(1 << (pos & 7));
                else
                    m_data[num] &= (byte)~(1 << (pos & 7));
            }
        }

        /// <summary>
        /// Sets every bit to the value.
        /// </summary>
        public unsafe void Reset([MarshalAs(UnmanagedType.U1)] bool value)
        {
            byte fill = value ? (byte)0xFF : (byte)0;
            for (int i = 0; i < m_numBytes; i++)
                m_data[i] = fill;
        }
    }
}
