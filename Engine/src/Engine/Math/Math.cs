using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>Three floats: x +0, y +4, z +8. z is up.</summary>
	public struct Vector3
	{
		public float x, y, z;
	}

	/// <summary>Four floats: x, y, z and w (1 for a point, 0 for a direction).</summary>
	public struct Vector4
	{
		public float x, y, z, w;
	}

	/// <summary>Sixteen floats, row-major: row r, column c at (r*4+c)*4.</summary>
	public unsafe struct Matrix
	{
		public fixed float m[16];
	}

	/// <summary>A 3×3 tensor of nine floats, row-major.</summary>
	public unsafe struct Tensor
	{
		public fixed float m[9];
	}

	/// <summary>A mesh vertex of 56 bytes: position +0, normal +12, texture coordinates +24.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 56)]
	public struct Vertex
	{
		[FieldOffset(0)] public Vector3 Position;
		[FieldOffset(12)] public Vector3 Normal;
		[FieldOffset(24)] public float Tu;
		[FieldOffset(28)] public float Tv;
	}
}
