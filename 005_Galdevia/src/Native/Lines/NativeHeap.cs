// The native heap of the lines and channels: zeroed blocks of Module1.@new, so a block from
// either may be freed by the other's delete.
using System;

public static unsafe class NativeHeap
{
	/// <summary>
	/// Bytes at the start of a channel or entry record that hold its header.
	/// </summary>
	internal const int RecordHeaderSize = 64;

	public static void* New(uint size)
	{
		return Module1.@new(size);
	}

	public static void Delete(void* block)
	{
		Module1.delete(block);
	}

	/// <summary>
	/// Zeroes size bytes at block.
	/// </summary>
	internal static void Clear(void* block, int size)
	{
		for (int i = 0; i < size; i++)
			((byte*)block)[i] = 0;
	}

	/// <summary>
	/// Copies the bytes from start up to end of one record into another. The copies of records
	/// start after the header, so each record keeps its own.
	/// </summary>
	internal static void CopyBytes(void* to, void* from, int start, int end)
	{
		Buffer.MemoryCopy((byte*)from + start, (byte*)to + start, end - start, end - start);
	}
}
