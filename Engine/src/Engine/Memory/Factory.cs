using System;
using System.Runtime.InteropServices;

namespace Engine.Memory
{
	/// <summary>
	/// Hands out the engine's native objects. The engine keeps addresses in 4-byte slots, so every
	/// block lies in one region mapped below 2 GB. Blocks are zeroed, 16-byte aligned, and carry
	/// their size class in the 16 bytes before them; released blocks are kept per size class and
	/// handed out again.
	/// </summary>
	public static unsafe class Factory
	{
		private const int PROT_READ = 1, PROT_WRITE = 2;
		private const int MAP_PRIVATE = 0x02, MAP_ANONYMOUS = 0x20, MAP_NORESERVE = 0x4000, MAP_FIXED_NOREPLACE = 0x100000;
		private const long RegionSize = 512L << 20;
		private const int Header = 16;

		[DllImport("libc", SetLastError = true)]
		private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

		private static readonly object _lock = new object();
		private static byte* _next;
		private static byte* _end;
		private static readonly IntPtr[] _free = new IntPtr[32];

		public static T* Create<T>() where T : unmanaged
		{
			return (T*)Allocate((uint)sizeof(T));
		}

		/// <summary>A zeroed block of at least size bytes.</summary>
		public static void* Allocate(uint size)
		{
			int sizeClass = 4;
			while ((1L << sizeClass) < (long)size + Header)
				sizeClass++;
			lock (_lock)
			{
				byte* block = (byte*)_free[sizeClass];
				if (block != null)
				{
					_free[sizeClass] = (IntPtr)(*(int*)block);
				}
				else
				{
					if (_next == null)
						MapRegion();
					if (_next + (1L << sizeClass) > _end)
						throw new OutOfMemoryException("The engine's native region below 2 GB is full.");
					block = _next;
					_next += 1L << sizeClass;
				}
				for (long* word = (long*)block; word < (long*)(block + (1L << sizeClass)); word++)
					*word = 0;
				*(int*)block = sizeClass;
				return block + Header;
			}
		}

		/// <summary>Gives a block back; null is ignored.</summary>
		public static void Release(void* p)
		{
			if (p == null)
				return;
			byte* block = (byte*)p - Header;
			lock (_lock)
			{
				int sizeClass = *(int*)block;
				*(int*)block = (int)_free[sizeClass];
				_free[sizeClass] = (IntPtr)block;
			}
		}

		private static void MapRegion()
		{
			for (long address = 0x10000000L; address + RegionSize <= 0x80000000L; address += RegionSize)
			{
				IntPtr region = mmap((IntPtr)address, (UIntPtr)(ulong)RegionSize, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE | MAP_FIXED_NOREPLACE, -1, IntPtr.Zero);
				if ((long)region == address)
				{
					_next = (byte*)region;
					_end = _next + RegionSize;
					return;
				}
			}
			throw new OutOfMemoryException("No room below 2 GB for the engine's native region.");
		}
	}
}
