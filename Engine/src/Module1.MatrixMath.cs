internal partial class Module1
{
	/// <summary>
	/// Transposes a 4x4 float matrix stored row-major as sixteen consecutive floats: the float at
	/// byte offset (r*4+c)*4 moves to offset (c*4+r)*4. It returns the result pointer so that calls
	/// can be chained or nested.
	/// </summary>
	internal static unsafe Engine.Math.Matrix* Transpose(Engine.Math.Matrix* result, Engine.Math.Matrix* m)
	{
		float m44;
		float m34;
		float m24;
		float m14;
		float m43;
		float m33;
		float m23;
		float m13;
		float m42;
		float m32;
		float m22;
		float m12;
		float m41;
		float m31;
		float m21;
		// Every element is read into a local before anything is written. This lets result point at
		// m for an in-place transpose; with direct copying, the upper triangle would overwrite the
		// lower one before it was read.
		float m11 = *(float*)m;
		// Offset 16 is row 1, column 0. It is stored below at offset 4 (row 0, column 1), and the
		// other off-diagonal pairs swap the same way; diagonal offsets 0, 20, 40 and 60 stay put.
		m21 = *(float*)((byte*)m + 16);
		m31 = *(float*)((byte*)m + 32);
		m41 = *(float*)((byte*)m + 48);
		m12 = *(float*)((byte*)m + 4);
		m22 = *(float*)((byte*)m + 20);
		m32 = *(float*)((byte*)m + 36);
		m42 = *(float*)((byte*)m + 52);
		m13 = *(float*)((byte*)m + 8);
		m23 = *(float*)((byte*)m + 24);
		m33 = *(float*)((byte*)m + 40);
		m43 = *(float*)((byte*)m + 56);
		m14 = *(float*)((byte*)m + 12);
		m24 = *(float*)((byte*)m + 28);
		m34 = *(float*)((byte*)m + 44);
		m44 = *(float*)((byte*)m + 60);
		*(float*)result = m11;
		*(float*)((byte*)result + 4) = m21;
		*(float*)((byte*)result + 8) = m31;
		*(float*)((byte*)result + 12) = m41;
		*(float*)((byte*)result + 16) = m12;
		*(float*)((byte*)result + 20) = m22;
		*(float*)((byte*)result + 24) = m32;
		*(float*)((byte*)result + 28) = m42;
		*(float*)((byte*)result + 32) = m13;
		*(float*)((byte*)result + 36) = m23;
		*(float*)((byte*)result + 40) = m33;
		*(float*)((byte*)result + 44) = m43;
		*(float*)((byte*)result + 48) = m14;
		*(float*)((byte*)result + 52) = m24;
		*(float*)((byte*)result + 56) = m34;
		*(float*)((byte*)result + 60) = m44;
		// Returning the destination lets the caller use the transposed matrix directly as an
		// argument to another routine in this class.
		return result;
	}

	/// <summary>
	/// Computes m times v, with v as a column vector: each output component is the dot product of
	/// one matrix row with v. Each product is widened to double, and the sum is narrowed to float
	/// once per component. Example: with m the identity plus 1 at offset 12 (row 0, last column)
	/// and v = (2,3,4,1), result.x = 2 + 1*1 = 3.
	/// </summary>
	internal static unsafe Engine.Math.Vector4* MultiplyMatrixVector4(Engine.Math.Vector4* result, Engine.Math.Matrix* m, Engine.Math.Vector4* v)
	{
		*(float*)result = (float)((double)(*(float*)((byte*)m + 4)) * (double)(*(float*)((byte*)v + 4)) + (double)(*(float*)m) * (double)(*(float*)v) + (double)(*(float*)((byte*)m + 8)) * (double)(*(float*)((byte*)v + 8)) + (double)(*(float*)((byte*)m + 12)) * (double)(*(float*)((byte*)v + 12)));
		*(float*)((byte*)result + 4) = (float)((double)(*(float*)((byte*)m + 16)) * (double)(*(float*)v) + (double)(*(float*)((byte*)m + 20)) * (double)(*(float*)((byte*)v + 4)) + (double)(*(float*)((byte*)m + 24)) * (double)(*(float*)((byte*)v + 8)) + (double)(*(float*)((byte*)m + 28)) * (double)(*(float*)((byte*)v + 12)));
		*(float*)((byte*)result + 8) = (float)((double)(*(float*)((byte*)m + 32)) * (double)(*(float*)v) + (double)(*(float*)((byte*)m + 36)) * (double)(*(float*)((byte*)v + 4)) + (double)(*(float*)((byte*)m + 40)) * (double)(*(float*)((byte*)v + 8)) + (double)(*(float*)((byte*)m + 44)) * (double)(*(float*)((byte*)v + 12)));
		*(float*)((byte*)result + 12) = (float)((double)(*(float*)((byte*)m + 48)) * (double)(*(float*)v) + (double)(*(float*)((byte*)m + 52)) * (double)(*(float*)((byte*)v + 4)) + (double)(*(float*)((byte*)m + 56)) * (double)(*(float*)((byte*)v + 8)) + (double)(*(float*)((byte*)m + 60)) * (double)(*(float*)((byte*)v + 12)));
		// Components are written one at a time while v is still being read for later components.
		// The result and v therefore need separate storage for the output to equal m times the
		// original v.
		return result;
	}

	/// <summary>
	/// Computes v times m, with v as a row vector: output component c is the dot product of v with
	/// column c of m, read at offsets c*4, 16+c*4, 32+c*4 and 48+c*4. This equals the transpose of
	/// m applied to v. Using the same m as the example above with v = (2,3,4,1), result.x stays 2
	/// and result.w = 1*2 + 1*1 = 3.
	/// </summary>
	internal static unsafe Engine.Math.Vector4* MultiplyVector4Matrix(Engine.Math.Vector4* result, Engine.Math.Vector4* v, Engine.Math.Matrix* m)
	{
		*(float*)result = (float)((double)(*(float*)((byte*)m + 16)) * (double)(*(float*)((byte*)v + 4)) + (double)(*(float*)v) * (double)(*(float*)m) + (double)(*(float*)((byte*)m + 32)) * (double)(*(float*)((byte*)v + 8)) + (double)(*(float*)((byte*)m + 48)) * (double)(*(float*)((byte*)v + 12)));
		*(float*)((byte*)result + 4) = (float)((double)(*(float*)((byte*)m + 4)) * (double)(*(float*)v) + (double)(*(float*)((byte*)m + 20)) * (double)(*(float*)((byte*)v + 4)) + (double)(*(float*)((byte*)m + 36)) * (double)(*(float*)((byte*)v + 8)) + (double)(*(float*)((byte*)m + 52)) * (double)(*(float*)((byte*)v + 12)));
		*(float*)((byte*)result + 8) = (float)((double)(*(float*)((byte*)m + 8)) * (double)(*(float*)v) + (double)(*(float*)((byte*)m + 24)) * (double)(*(float*)((byte*)v + 4)) + (double)(*(float*)((byte*)m + 40)) * (double)(*(float*)((byte*)v + 8)) + (double)(*(float*)((byte*)m + 56)) * (double)(*(float*)((byte*)v + 12)));
		*(float*)((byte*)result + 12) = (float)((double)(*(float*)((byte*)m + 28)) * (double)(*(float*)((byte*)v + 4)) + (double)(*(float*)((byte*)m + 12)) * (double)(*(float*)v) + (double)(*(float*)((byte*)m + 44)) * (double)(*(float*)((byte*)v + 8)) + (double)(*(float*)((byte*)m + 60)) * (double)(*(float*)((byte*)v + 12)));
		// As in the column-vector form, result is filled while v is still read, so the two must
		// not share storage.
		return result;
	}

	/// <summary>
	/// Reads the sixteen floats of m in row-major order and hands them to Determinant4 as four rows
	/// of four. Because a matrix and its transpose have the same determinant, the row-or-column
	/// reading does not change the value.
	/// </summary>
	internal static unsafe float Determinant(Engine.Math.Matrix* m)
	{
		return Determinant4(*(float*)m, *(float*)((byte*)m + 4), *(float*)((byte*)m + 8), *(float*)((byte*)m + 12), *(float*)((byte*)m + 16), *(float*)((byte*)m + 20), *(float*)((byte*)m + 24), *(float*)((byte*)m + 28), *(float*)((byte*)m + 32), *(float*)((byte*)m + 36), *(float*)((byte*)m + 40), *(float*)((byte*)m + 44), *(float*)((byte*)m + 48), *(float*)((byte*)m + 52), *(float*)((byte*)m + 56), *(float*)((byte*)m + 60));
	}

	/// <summary>
	/// Treats the four vectors as the rows of a 4x4 matrix, each read x, y, z, w at offsets 0, 4, 8
	/// and 12. The result is zero when the vectors are linearly dependent, for example when two of
	/// them are equal.
	/// </summary>
	internal static unsafe float DeterminantFromVectors(Engine.Math.Vector4* v1, Engine.Math.Vector4* v2, Engine.Math.Vector4* v3, Engine.Math.Vector4* v4)
	{
		return Determinant4(*(float*)v1, *(float*)((byte*)v1 + 4), *(float*)((byte*)v1 + 8), *(float*)((byte*)v1 + 12), *(float*)v2, *(float*)((byte*)v2 + 4), *(float*)((byte*)v2 + 8), *(float*)((byte*)v2 + 12), *(float*)v3, *(float*)((byte*)v3 + 4), *(float*)((byte*)v3 + 8), *(float*)((byte*)v3 + 12), *(float*)v4, *(float*)((byte*)v4 + 4), *(float*)((byte*)v4 + 8), *(float*)((byte*)v4 + 12));
	}

	/// <summary>
	/// Expands the determinant along the first row (a, b, c, d) with alternating signs. Each 3x3
	/// minor removes that row and the column of the chosen element. Example: a diagonal matrix with
	/// a=2, f=3, k=4, p=5 and zeros elsewhere gives 2 * Determinant3(3,0,0,0,4,0,0,0,5) = 2 * 60 =
	/// 120, because the b, c and d terms are multiplied by zero.
	/// </summary>
	internal static float Determinant4(float a, float b, float c, float d, float e, float f, float g, float h, float i, float j, float k, float l, float m, float n, float o, float p)
	{
		// Each minor comes back already rounded to float. The four signed terms are then summed in
		// double and rounded once more.
		return (float)((double)Determinant3(f, g, h, j, k, l, n, o, p) * (double)a - (double)Determinant3(e, g, h, i, k, l, m, o, p) * (double)b + (double)Determinant3(e, f, h, i, j, l, m, n, p) * (double)c - (double)Determinant3(e, f, g, i, j, k, m, n, o) * (double)d);
	}

	/// <summary>
	/// Returns the determinant of the 3x3 matrix whose rows are v1, v2 and v3. By the standard
	/// identity this equals v1 dot (v2 cross v3), the signed volume of the parallelepiped they
	/// span. Swapping any two vectors flips the sign.
	/// </summary>
	internal static unsafe float TripleProduct(Engine.Math.Vector3* v1, Engine.Math.Vector3* v2, Engine.Math.Vector3* v3)
	{
		return Determinant3(*(float*)v1, *(float*)((byte*)v1 + 4), *(float*)((byte*)v1 + 8), *(float*)v2, *(float*)((byte*)v2 + 4), *(float*)((byte*)v2 + 8), *(float*)v3, *(float*)((byte*)v3 + 4), *(float*)((byte*)v3 + 8));
	}

	/// <summary>
	/// Expands a 3x3 determinant, with rows (a,b,c), (d,e,f) and (g,h,i), along its first row.
	/// Example: rows (1,2,0), (0,1,0), (0,0,1) give 1*(1*1-0) - 2*(0*1-0) + 0 = 1.
	/// </summary>
	internal static float Determinant3(float a, float b, float c, float d, float e, float f, float g, float h, float i)
	{
		// Each 2x2 minor is computed in double and then cast to float before it is scaled by a, b
		// or c. Results can therefore differ slightly from a single all-double evaluation.
		return (float)((double)(float)((double)e * (double)i - (double)f * (double)h) * (double)a - (double)(float)((double)d * (double)i - (double)f * (double)g) * (double)b + (double)(float)((double)d * (double)h - (double)e * (double)g) * (double)c);
	}

	/// <summary>
	/// Returns ad - bc for the 2x2 matrix with rows (a,b) and (c,d). Example: a=3, b=2, c=1, d=4
	/// gives 12 - 2 = 10.
	/// </summary>
	internal static float Determinant2(float a, float b, float c, float d)
	{
		// Both products and their difference are formed in double, then rounded to float once.
		return (float)((double)a * (double)d - (double)b * (double)c);
	}

	/// <summary>
	/// Fills a D3DXMATRIX row by row: _11 through _14 go to bytes 0 through 12, _21 through _24 to
	/// bytes 16 through 28, and so on. This matches that type's layout of sixteen consecutive
	/// row-major floats.
	/// </summary>
	internal static unsafe D3DXMATRIX* SetMatrixElements(D3DXMATRIX* result, float _11, float _12, float _13, float _14, float _21, float _22, float _23, float _24, float _31, float _32, float _33, float _34, float _41, float _42, float _43, float _44)
	{
		*(float*)result = _11;
		*(float*)((byte*)result + 4) = _12;
		*(float*)((byte*)result + 8) = _13;
		*(float*)((byte*)result + 12) = _14;
		*(float*)((byte*)result + 16) = _21;
		*(float*)((byte*)result + 20) = _22;
		*(float*)((byte*)result + 24) = _23;
		*(float*)((byte*)result + 28) = _24;
		*(float*)((byte*)result + 32) = _31;
		*(float*)((byte*)result + 36) = _32;
		*(float*)((byte*)result + 40) = _33;
		*(float*)((byte*)result + 44) = _34;
		*(float*)((byte*)result + 48) = _41;
		*(float*)((byte*)result + 52) = _42;
		*(float*)((byte*)result + 56) = _43;
		*(float*)((byte*)result + 60) = _44;
		// Returning the same pointer allows construction inline inside a larger expression.
		return result;
	}

	/// <summary>
	/// Reinterprets the matrix as a pointer to its first float. Indices 0 to 15 then address _11
	/// through _44 in row-major order, the same layout SetMatrixElements writes.
	/// </summary>
	internal static unsafe float* AsFloatPointer(D3DXMATRIX* matrix)
	{
		return (float*)matrix;
	}

	/// <summary>
	/// Clears a 3x3 float block of nine consecutive floats (36 bytes) by writing zero to every
	/// element. The routines that follow use this same row-major layout, with element (row, col) at
	/// byte offset (row*3 + col)*4.
	/// </summary>
	internal static unsafe Engine.Math.Tensor* SetZero(Engine.Math.Tensor* tensor)
	{
		*(float*)tensor = 0f;
		*(float*)((byte*)tensor + 4) = 0f;
		*(float*)((byte*)tensor + 8) = 0f;
		*(float*)((byte*)tensor + 12) = 0f;
		*(float*)((byte*)tensor + 16) = 0f;
		*(float*)((byte*)tensor + 20) = 0f;
		*(float*)((byte*)tensor + 24) = 0f;
		*(float*)((byte*)tensor + 28) = 0f;
		*(float*)((byte*)tensor + 32) = 0f;
		// The cleared block is returned so that it can feed straight into Add or
		// MultiplyTensorVector3.
		return tensor;
	}

	/// <summary>
	/// Stores nine values row by row: i00, i01 and i02 form the first row at offsets 0, 4 and 8,
	/// and i20, i21 and i22 form the last row at offsets 24, 28 and 32. MultiplyTensors relies on
	/// this to place its products.
	/// </summary>
	internal static unsafe Engine.Math.Tensor* SetElements(Engine.Math.Tensor* tensor, float i00, float i01, float i02, float i10, float i11, float i12, float i20, float i21, float i22)
	{
		*(float*)tensor = i00;
		*(float*)((byte*)tensor + 4) = i01;
		*(float*)((byte*)tensor + 8) = i02;
		*(float*)((byte*)tensor + 12) = i10;
		*(float*)((byte*)tensor + 16) = i11;
		*(float*)((byte*)tensor + 20) = i12;
		*(float*)((byte*)tensor + 24) = i20;
		*(float*)((byte*)tensor + 28) = i21;
		*(float*)((byte*)tensor + 32) = i22;
		// All arguments are evaluated before the body runs. A caller may therefore compute the
		// values from the same tensor it is overwriting.
		return tensor;
	}

	/// <summary>
	/// Performs the same nine row-major stores as SetElements but returns nothing, for callers that
	/// do not chain.
	/// </summary>
	internal static unsafe void WriteElements(Engine.Math.Tensor* tensor, float i00, float i01, float i02, float i10, float i11, float i12, float i20, float i21, float i22)
	{
		*(float*)tensor = i00;
		*(float*)((byte*)tensor + 4) = i01;
		*(float*)((byte*)tensor + 8) = i02;
		*(float*)((byte*)tensor + 12) = i10;
		*(float*)((byte*)tensor + 16) = i11;
		*(float*)((byte*)tensor + 20) = i12;
		*(float*)((byte*)tensor + 24) = i20;
		*(float*)((byte*)tensor + 28) = i21;
		*(float*)((byte*)tensor + 32) = i22;
	}

	/// <summary>
	/// Returns the address of the i-th float of the tensor, counting row by row. Indices 0 to 8
	/// stay inside the nine elements, and no bounds check is made. Example: i=4 gives byte offset
	/// 16, the centre element (row 1, column 1).
	/// </summary>
	internal static unsafe float* ElementPointer(Engine.Math.Tensor* tensor, uint i)
	{
		// i is multiplied as an unsigned value, then converted to int for the pointer offset.
		return (float*)((int)(i * 4u) + (byte*)tensor);
	}

	/// <summary>
	/// Uses the same offset arithmetic as ElementPointer: i counts floats from the start of the
	/// tensor in row-major order, and 0 to 8 is the valid range.
	/// </summary>
	internal static unsafe float* IndexPointer(Engine.Math.Tensor* tensor, uint i)
	{
		return (float*)((int)(i * 4u) + (byte*)tensor);
	}

	/// <summary>
	/// Here j selects the row and i the column, since the offset is (j*3 + i) floats. Example: i=2,
	/// j=1 gives (3+2)*4 = 20 bytes, the last element of the middle row. Both indices must be 0 to
	/// 2 to stay in the same row and inside the block.
	/// </summary>
	internal static unsafe float* ElementPointerAt(Engine.Math.Tensor* tensor, uint i, uint j)
	{
		return (float*)((int)((j * 3u + i) * 4u) + (byte*)tensor);
	}

	/// <summary>
	/// Uses the same (j*3 + i)*4 addressing as ElementPointerAt, so j is the row and i the column.
	/// </summary>
	internal static unsafe float* IndexPointerAt(Engine.Math.Tensor* tensor, uint i, uint j)
	{
		return (float*)((int)((j * 3u + i) * 4u) + (byte*)tensor);
	}

	/// <summary>
	/// Adds all nine elements in storage order, starting from zero. Example: the 3x3 identity sums
	/// to 3.
	/// </summary>
	internal static unsafe float SumElements(Engine.Math.Tensor* tensor)
	{
		// After each addition the running total is rounded back to float. The result can therefore
		// depend on element order when magnitudes differ widely.
		float sum = (float)((double)(float)((double)(float)((double)(float)((double)(float)((double)(float)((double)(float)((double)(float)((double)(float)(*(float*)tensor + 0.0) + (double)(*(float*)((byte*)tensor + 4))) + (double)(*(float*)((byte*)tensor + 8))) + (double)(*(float*)((byte*)tensor + 12))) + (double)(*(float*)((byte*)tensor + 16))) + (double)(*(float*)((byte*)tensor + 20))) + (double)(*(float*)((byte*)tensor + 24))) + (double)(*(float*)((byte*)tensor + 28))) + (double)(*(float*)((byte*)tensor + 32)));
		return sum;
	}

	/// <summary>
	/// Replaces tensor with the product tensor * i, with tensor on the left. Element (r,c) is the
	/// dot product of row r of tensor with column c of i. Example: if tensor holds 2 on its
	/// diagonal and zeros elsewhere, every element of i ends up doubled.
	/// </summary>
	internal static unsafe Engine.Math.Tensor* Multiply(Engine.Math.Tensor* tensor, Engine.Math.Tensor* i)
	{
		float r22;
		float r21;
		float r20;
		float r12;
		float r11;
		float r10;
		float r02;
		// The eight results for elements (0,1) through (2,2) are held in locals. Writing them
		// straight into tensor would corrupt the row values that later elements still need.
		float r01 = (float)((double)(*(float*)((byte*)i + 4)) * (double)(*(float*)tensor) + (double)(*(float*)((byte*)i + 16)) * (double)(*(float*)((byte*)tensor + 4)) + (double)(*(float*)((byte*)i + 28)) * (double)(*(float*)((byte*)tensor + 8)));
		r02 = (float)((double)(*(float*)((byte*)i + 8)) * (double)(*(float*)tensor) + (double)(*(float*)((byte*)i + 20)) * (double)(*(float*)((byte*)tensor + 4)) + (double)(*(float*)((byte*)tensor + 8)) * (double)(*(float*)((byte*)i + 32)));
		r10 = (float)((double)(*(float*)((byte*)i + 12)) * (double)(*(float*)((byte*)tensor + 16)) + (double)(*(float*)i) * (double)(*(float*)((byte*)tensor + 12)) + (double)(*(float*)((byte*)i + 24)) * (double)(*(float*)((byte*)tensor + 20)));
		r11 = (float)((double)(*(float*)((byte*)tensor + 16)) * (double)(*(float*)((byte*)i + 16)) + (double)(*(float*)((byte*)i + 4)) * (double)(*(float*)((byte*)tensor + 12)) + (double)(*(float*)((byte*)i + 28)) * (double)(*(float*)((byte*)tensor + 20)));
		r12 = (float)((double)(*(float*)((byte*)i + 8)) * (double)(*(float*)((byte*)tensor + 12)) + (double)(*(float*)((byte*)tensor + 16)) * (double)(*(float*)((byte*)i + 20)) + (double)(*(float*)((byte*)tensor + 20)) * (double)(*(float*)((byte*)i + 32)));
		r20 = (float)((double)(*(float*)((byte*)i + 12)) * (double)(*(float*)((byte*)tensor + 28)) + (double)(*(float*)((byte*)tensor + 24)) * (double)(*(float*)i) + (double)(*(float*)((byte*)tensor + 32)) * (double)(*(float*)((byte*)i + 24)));
		r21 = (float)((double)(*(float*)((byte*)tensor + 24)) * (double)(*(float*)((byte*)i + 4)) + (double)(*(float*)((byte*)i + 16)) * (double)(*(float*)((byte*)tensor + 28)) + (double)(*(float*)((byte*)tensor + 32)) * (double)(*(float*)((byte*)i + 28)));
		// Element (0,0) is computed at the moment it is stored, after all other elements have been
		// taken from the untouched inputs. The result stays correct even when i and tensor are the
		// same block.
		r22 = (float)((double)(*(float*)((byte*)i + 20)) * (double)(*(float*)((byte*)tensor + 28)) + (double)(*(float*)((byte*)i + 8)) * (double)(*(float*)((byte*)tensor + 24)) + (double)(*(float*)((byte*)tensor + 32)) * (double)(*(float*)((byte*)i + 32)));
		*(float*)tensor = (float)((double)(*(float*)((byte*)i + 12)) * (double)(*(float*)((byte*)tensor + 4)) + (double)(*(float*)i) * (double)(*(float*)tensor) + (double)(*(float*)((byte*)tensor + 8)) * (double)(*(float*)((byte*)i + 24)));
		*(float*)((byte*)tensor + 4) = r01;
		*(float*)((byte*)tensor + 8) = r02;
		*(float*)((byte*)tensor + 12) = r10;
		*(float*)((byte*)tensor + 16) = r11;
		*(float*)((byte*)tensor + 20) = r12;
		*(float*)((byte*)tensor + 24) = r20;
		*(float*)((byte*)tensor + 28) = r21;
		*(float*)((byte*)tensor + 32) = r22;
		// The left operand is updated in place and returned, so a chain of calls accumulates a
		// running product.
		return tensor;
	}

	/// <summary>
	/// Adds i into tensor element by element and returns tensor. Each sum is formed in double and
	/// rounded to float.
	/// </summary>
	internal static unsafe Engine.Math.Tensor* Add(Engine.Math.Tensor* tensor, Engine.Math.Tensor* i)
	{
		float r22;
		float r21;
		float r20;
		float r12;
		float r11;
		float r10;
		float r02;
		// Element (r,c) of the result depends only on element (r,c) of each input. The staging
		// through locals is therefore not needed for correctness, even when tensor and i coincide.
		float r01 = (float)((double)(*(float*)((byte*)i + 4)) + (double)(*(float*)((byte*)tensor + 4)));
		r02 = (float)((double)(*(float*)((byte*)i + 8)) + (double)(*(float*)((byte*)tensor + 8)));
		r10 = (float)((double)(*(float*)((byte*)i + 12)) + (double)(*(float*)((byte*)tensor + 12)));
		r11 = (float)((double)(*(float*)((byte*)i + 16)) + (double)(*(float*)((byte*)tensor + 16)));
		r12 = (float)((double)(*(float*)((byte*)i + 20)) + (double)(*(float*)((byte*)tensor + 20)));
		r20 = (float)((double)(*(float*)((byte*)i + 24)) + (double)(*(float*)((byte*)tensor + 24)));
		r21 = (float)((double)(*(float*)((byte*)i + 28)) + (double)(*(float*)((byte*)tensor + 28)));
		r22 = (float)((double)(*(float*)((byte*)i + 32)) + (double)(*(float*)((byte*)tensor + 32)));
		*(float*)tensor = (float)((double)(*(float*)i) + (double)(*(float*)tensor));
		*(float*)((byte*)tensor + 4) = r01;
		*(float*)((byte*)tensor + 8) = r02;
		*(float*)((byte*)tensor + 12) = r10;
		*(float*)((byte*)tensor + 16) = r11;
		*(float*)((byte*)tensor + 20) = r12;
		*(float*)((byte*)tensor + 24) = r20;
		*(float*)((byte*)tensor + 28) = r21;
		*(float*)((byte*)tensor + 32) = r22;
		// The updated left operand is returned for chaining.
		return tensor;
	}

	/// <summary>
	/// Subtracts i from tensor element by element, in place, with the order tensor minus i. Passing
	/// the same block for both yields all zeros.
	/// </summary>
	internal static unsafe Engine.Math.Tensor* Subtract(Engine.Math.Tensor* tensor, Engine.Math.Tensor* i)
	{
		float r22;
		float r21;
		float r20;
		float r12;
		float r11;
		float r10;
		float r02;
		// Each difference takes tensor's element first, so the sign of the result follows tensor -
		// i.
		float r01 = (float)((double)(*(float*)((byte*)tensor + 4)) - (double)(*(float*)((byte*)i + 4)));
		r02 = (float)((double)(*(float*)((byte*)tensor + 8)) - (double)(*(float*)((byte*)i + 8)));
		r10 = (float)((double)(*(float*)((byte*)tensor + 12)) - (double)(*(float*)((byte*)i + 12)));
		r11 = (float)((double)(*(float*)((byte*)tensor + 16)) - (double)(*(float*)((byte*)i + 16)));
		r12 = (float)((double)(*(float*)((byte*)tensor + 20)) - (double)(*(float*)((byte*)i + 20)));
		r20 = (float)((double)(*(float*)((byte*)tensor + 24)) - (double)(*(float*)((byte*)i + 24)));
		r21 = (float)((double)(*(float*)((byte*)tensor + 28)) - (double)(*(float*)((byte*)i + 28)));
		r22 = (float)((double)(*(float*)((byte*)tensor + 32)) - (double)(*(float*)((byte*)i + 32)));
		*(float*)tensor = (float)((double)(*(float*)tensor) - (double)(*(float*)i));
		*(float*)((byte*)tensor + 4) = r01;
		*(float*)((byte*)tensor + 8) = r02;
		*(float*)((byte*)tensor + 12) = r10;
		*(float*)((byte*)tensor + 16) = r11;
		*(float*)((byte*)tensor + 20) = r12;
		*(float*)((byte*)tensor + 24) = r20;
		*(float*)((byte*)tensor + 28) = r21;
		*(float*)((byte*)tensor + 32) = r22;
		// Returns the modified tensor so that the call can be nested.
		return tensor;
	}

	/// <summary>
	/// Multiplies every element by f in place. Each product uses double and is rounded to float. f
	/// = 0 zeroes all finite elements, and f = -1 negates every element in place.
	/// </summary>
	internal static unsafe Engine.Math.Tensor* MultiplyByScalar(Engine.Math.Tensor* tensor, float f)
	{
		*(float*)tensor = (float)((double)(*(float*)tensor) * (double)f);
		*(float*)((byte*)tensor + 4) = (float)((double)(*(float*)((byte*)tensor + 4)) * (double)f);
		*(float*)((byte*)tensor + 8) = (float)((double)f * (double)(*(float*)((byte*)tensor + 8)));
		*(float*)((byte*)tensor + 12) = (float)((double)(*(float*)((byte*)tensor + 12)) * (double)f);
		*(float*)((byte*)tensor + 16) = (float)((double)f * (double)(*(float*)((byte*)tensor + 16)));
		*(float*)((byte*)tensor + 20) = (float)((double)(*(float*)((byte*)tensor + 20)) * (double)f);
		*(float*)((byte*)tensor + 24) = (float)((double)f * (double)(*(float*)((byte*)tensor + 24)));
		*(float*)((byte*)tensor + 28) = (float)((double)(*(float*)((byte*)tensor + 28)) * (double)f);
		*(float*)((byte*)tensor + 32) = (float)((double)f * (double)(*(float*)((byte*)tensor + 32)));
		// The scaled tensor is returned for further chaining.
		return tensor;
	}

	/// <summary>
	/// Divides every element by f in place. With f = 0, IEEE division gives positive or negative
	/// infinity for non-zero elements and NaN for zero elements, and these values are stored
	/// unchanged.
	/// </summary>
	internal static unsafe Engine.Math.Tensor* DivideByScalar(Engine.Math.Tensor* tensor, float f)
	{
		*(float*)tensor = (float)((double)(*(float*)tensor) / (double)f);
		*(float*)((byte*)tensor + 4) = (float)((double)(*(float*)((byte*)tensor + 4)) / (double)f);
		*(float*)((byte*)tensor + 8) = (float)((double)(*(float*)((byte*)tensor + 8)) / (double)f);
		*(float*)((byte*)tensor + 12) = (float)((double)(*(float*)((byte*)tensor + 12)) / (double)f);
		*(float*)((byte*)tensor + 16) = (float)((double)(*(float*)((byte*)tensor + 16)) / (double)f);
		*(float*)((byte*)tensor + 20) = (float)((double)(*(float*)((byte*)tensor + 20)) / (double)f);
		*(float*)((byte*)tensor + 24) = (float)((double)(*(float*)((byte*)tensor + 24)) / (double)f);
		*(float*)((byte*)tensor + 28) = (float)((double)(*(float*)((byte*)tensor + 28)) / (double)f);
		*(float*)((byte*)tensor + 32) = (float)((double)(*(float*)((byte*)tensor + 32)) / (double)f);
		// The divided tensor is returned so that callers can chain the result.
		return tensor;
	}

	/// <summary>
	/// Computes tensor times column vector v: output component r is row r of i dotted with (v.x,
	/// v.y, v.z). Example: a diagonal of (1,2,3) applied to (1,1,1) gives (1,2,3).
	/// </summary>
	internal static unsafe Engine.Math.Vector3* MultiplyTensorVector3(Engine.Math.Vector3* result, Engine.Math.Tensor* i, Engine.Math.Vector3* v)
	{
		*(float*)result = (float)((double)(*(float*)((byte*)i + 4)) * (double)(*(float*)((byte*)v + 4)) + (double)(*(float*)i) * (double)(*(float*)v) + (double)(*(float*)((byte*)i + 8)) * (double)(*(float*)((byte*)v + 8)));
		*(float*)((byte*)result + 4) = (float)((double)(*(float*)((byte*)i + 12)) * (double)(*(float*)v) + (double)(*(float*)((byte*)i + 16)) * (double)(*(float*)((byte*)v + 4)) + (double)(*(float*)((byte*)i + 20)) * (double)(*(float*)((byte*)v + 8)));
		*(float*)((byte*)result + 8) = (float)((double)(*(float*)((byte*)i + 24)) * (double)(*(float*)v) + (double)(*(float*)((byte*)i + 28)) * (double)(*(float*)((byte*)v + 4)) + (double)(*(float*)((byte*)i + 32)) * (double)(*(float*)((byte*)v + 8)));
		// result.x is stored before result.y and result.z read v. Result and v must therefore be
		// separate for every component to use the original vector.
		return result;
	}

	/// <summary>
	/// Computes row vector v times the tensor: output component c is v dotted with column c of i,
	/// read at offsets c*4, 12+c*4 and 24+c*4. This equals the transpose of i applied to v, so it
	/// matches MultiplyTensorVector3 only for symmetric tensors.
	/// </summary>
	internal static unsafe Engine.Math.Vector3* MultiplyVector3Tensor(Engine.Math.Vector3* result, Engine.Math.Vector3* v, Engine.Math.Tensor* i)
	{
		*(float*)result = (float)((double)(*(float*)v) * (double)(*(float*)i) + (double)(*(float*)((byte*)v + 4)) * (double)(*(float*)((byte*)i + 12)) + (double)(*(float*)((byte*)v + 8)) * (double)(*(float*)((byte*)i + 24)));
		*(float*)((byte*)result + 4) = (float)((double)(*(float*)v) * (double)(*(float*)((byte*)i + 4)) + (double)(*(float*)((byte*)v + 4)) * (double)(*(float*)((byte*)i + 16)) + (double)(*(float*)((byte*)v + 8)) * (double)(*(float*)((byte*)i + 28)));
		*(float*)((byte*)result + 8) = (float)((double)(*(float*)v) * (double)(*(float*)((byte*)i + 8)) + (double)(*(float*)((byte*)v + 4)) * (double)(*(float*)((byte*)i + 20)) + (double)(*(float*)((byte*)v + 8)) * (double)(*(float*)((byte*)i + 32)));
		// As with the column form, components are written while v is still being read, so result
		// must not share storage with v.
		return result;
	}

	/// <summary>
	/// Computes i1 * i2 into result, with i1 on the left. Element (r,c) is row r of i1 dotted with
	/// column c of i2, and all nine values are passed to SetElements in row-major order.
	/// </summary>
	internal static unsafe Engine.Math.Tensor* MultiplyTensors(Engine.Math.Tensor* result, Engine.Math.Tensor* i1, Engine.Math.Tensor* i2)
	{
		// Cached pointers to row 0 of i1 serve the first two products. The remaining elements read
		// memory directly through the same row-major offsets.
		float* p01 = ElementPointer(i1, 1u);
		float* p00 = ElementPointer(i1, 0u);
		float* p02 = ElementPointer(i1, 2u);
		// Every argument is evaluated before SetElements writes anything. result may therefore be
		// the same block as i1 or i2 without corrupting the product.
		SetElements(result, (float)((double)(*ElementPointer(i2, 0u)) * (double)(*p00) + (double)(*ElementPointer(i2, 3u)) * (double)(*p01) + (double)(*ElementPointer(i2, 6u)) * (double)(*p02)), (float)((double)(*ElementPointer(i2, 1u)) * (double)(*p00) + (double)(*ElementPointer(i2, 4u)) * (double)(*p01) + (double)(*ElementPointer(i2, 7u)) * (double)(*p02)), (float)((double)(*(float*)((byte*)i1 + 4)) * (double)(*(float*)((byte*)i2 + 20)) + (double)(*(float*)((byte*)i2 + 8)) * (double)(*(float*)i1) + (double)(*(float*)((byte*)i1 + 8)) * (double)(*(float*)((byte*)i2 + 32))), (float)((double)(*(float*)((byte*)i1 + 12)) * (double)(*(float*)i2) + (double)(*(float*)((byte*)i1 + 16)) * (double)(*(float*)((byte*)i2 + 12)) + (double)(*(float*)((byte*)i2 + 24)) * (double)(*(float*)((byte*)i1 + 20))), (float)((double)(*(float*)((byte*)i2 + 4)) * (double)(*(float*)((byte*)i1 + 12)) + (double)(*(float*)((byte*)i2 + 16)) * (double)(*(float*)((byte*)i1 + 16)) + (double)(*(float*)((byte*)i2 + 28)) * (double)(*(float*)((byte*)i1 + 20))), (float)((double)(*(float*)((byte*)i1 + 16)) * (double)(*(float*)((byte*)i2 + 20)) + (double)(*(float*)((byte*)i1 + 12)) * (double)(*(float*)((byte*)i2 + 8)) + (double)(*(float*)((byte*)i2 + 32)) * (double)(*(float*)((byte*)i1 + 20))), (float)((double)(*(float*)((byte*)i1 + 24)) * (double)(*(float*)i2) + (double)(*(float*)((byte*)i1 + 28)) * (double)(*(float*)((byte*)i2 + 12)) + (double)(*(float*)((byte*)i1 + 32)) * (double)(*(float*)((byte*)i2 + 24))), (float)((double)(*(float*)((byte*)i2 + 16)) * (double)(*(float*)((byte*)i1 + 28)) + (double)(*(float*)((byte*)i2 + 4)) * (double)(*(float*)((byte*)i1 + 24)) + (double)(*(float*)((byte*)i1 + 32)) * (double)(*(float*)((byte*)i2 + 28))), (float)((double)(*(float*)((byte*)i1 + 24)) * (double)(*(float*)((byte*)i2 + 8)) + (double)(*(float*)((byte*)i1 + 28)) * (double)(*(float*)((byte*)i2 + 20)) + (double)(*(float*)((byte*)i1 + 32)) * (double)(*(float*)((byte*)i2 + 32))));
		return result;
	}

	/// <summary>
	/// Writes i1 + i2 into result element by element. Each element depends only on the matching
	/// input elements, so result may alias either input.
	/// </summary>
	internal static unsafe Engine.Math.Tensor* AddTensors(Engine.Math.Tensor* result, Engine.Math.Tensor* i1, Engine.Math.Tensor* i2)
	{
		*(float*)result = (float)((double)(*(float*)i1) + (double)(*(float*)i2));
		*(float*)((byte*)result + 4) = (float)((double)(*(float*)((byte*)i1 + 4)) + (double)(*(float*)((byte*)i2 + 4)));
		*(float*)((byte*)result + 8) = (float)((double)(*(float*)((byte*)i1 + 8)) + (double)(*(float*)((byte*)i2 + 8)));
		*(float*)((byte*)result + 12) = (float)((double)(*(float*)((byte*)i1 + 12)) + (double)(*(float*)((byte*)i2 + 12)));
		*(float*)((byte*)result + 16) = (float)((double)(*(float*)((byte*)i1 + 16)) + (double)(*(float*)((byte*)i2 + 16)));
		*(float*)((byte*)result + 20) = (float)((double)(*(float*)((byte*)i1 + 20)) + (double)(*(float*)((byte*)i2 + 20)));
		*(float*)((byte*)result + 24) = (float)((double)(*(float*)((byte*)i1 + 24)) + (double)(*(float*)((byte*)i2 + 24)));
		*(float*)((byte*)result + 28) = (float)((double)(*(float*)((byte*)i1 + 28)) + (double)(*(float*)((byte*)i2 + 28)));
		*(float*)((byte*)result + 32) = (float)((double)(*(float*)((byte*)i1 + 32)) + (double)(*(float*)((byte*)i2 + 32)));
		return result;
	}

	/// <summary>
	/// Writes i1 - i2 into result element by element, with the order i1 minus i2. Aliasing result
	/// with an input is harmless, because each element is read just before its own store.
	/// </summary>
	internal static unsafe Engine.Math.Tensor* SubtractTensors(Engine.Math.Tensor* result, Engine.Math.Tensor* i1, Engine.Math.Tensor* i2)
	{
		*(float*)result = (float)((double)(*(float*)i1) - (double)(*(float*)i2));
		*(float*)((byte*)result + 4) = (float)((double)(*(float*)((byte*)i1 + 4)) - (double)(*(float*)((byte*)i2 + 4)));
		*(float*)((byte*)result + 8) = (float)((double)(*(float*)((byte*)i1 + 8)) - (double)(*(float*)((byte*)i2 + 8)));
		*(float*)((byte*)result + 12) = (float)((double)(*(float*)((byte*)i1 + 12)) - (double)(*(float*)((byte*)i2 + 12)));
		*(float*)((byte*)result + 16) = (float)((double)(*(float*)((byte*)i1 + 16)) - (double)(*(float*)((byte*)i2 + 16)));
		*(float*)((byte*)result + 20) = (float)((double)(*(float*)((byte*)i1 + 20)) - (double)(*(float*)((byte*)i2 + 20)));
		*(float*)((byte*)result + 24) = (float)((double)(*(float*)((byte*)i1 + 24)) - (double)(*(float*)((byte*)i2 + 24)));
		*(float*)((byte*)result + 28) = (float)((double)(*(float*)((byte*)i1 + 28)) - (double)(*(float*)((byte*)i2 + 28)));
		*(float*)((byte*)result + 32) = (float)((double)(*(float*)((byte*)i1 + 32)) - (double)(*(float*)((byte*)i2 + 32)));
		return result;
	}

	/// <summary>
	/// Writes the element-wise negation of i into result. Negation only flips the sign bit, so no
	/// rounding is involved.
	/// </summary>
	internal static unsafe Engine.Math.Tensor* Negate(Engine.Math.Tensor* result, Engine.Math.Tensor* i)
	{
		float r21;
		float r20;
		float r12;
		float r11;
		float r10;
		float r02;
		float r01;
		// The first eight values are negated into locals before any store. The last element is
		// read only after the stores to offsets 0 through 28, and offset 32 is still untouched
		// then, so result may equal i.
		float r00 = -*(float*)i;
		r01 = -*(float*)((byte*)i + 4);
		r02 = -*(float*)((byte*)i + 8);
		r10 = -*(float*)((byte*)i + 12);
		r11 = -*(float*)((byte*)i + 16);
		r12 = -*(float*)((byte*)i + 20);
		r20 = -*(float*)((byte*)i + 24);
		r21 = -*(float*)((byte*)i + 28);
		*(float*)result = r00;
		*(float*)((byte*)result + 4) = r01;
		*(float*)((byte*)result + 8) = r02;
		*(float*)((byte*)result + 12) = r10;
		*(float*)((byte*)result + 16) = r11;
		*(float*)((byte*)result + 20) = r12;
		*(float*)((byte*)result + 24) = r20;
		*(float*)((byte*)result + 28) = r21;
		*(float*)((byte*)result + 32) = -*(float*)((byte*)i + 32);
		// The negated tensor is returned so that callers can chain the result.
		return result;
	}

	/// <summary>
	/// Writes i scaled by f into result, leaving i unchanged unless the two are the same block.
	/// Each element is read just before its own store, so in-place use gives the same result as
	/// MultiplyByScalar.
	/// </summary>
	internal static unsafe Engine.Math.Tensor* ScaleTensor(Engine.Math.Tensor* result, Engine.Math.Tensor* i, float f)
	{
		*(float*)result = (float)((double)(*(float*)i) * (double)f);
		*(float*)((byte*)result + 4) = (float)((double)(*(float*)((byte*)i + 4)) * (double)f);
		*(float*)((byte*)result + 8) = (float)((double)(*(float*)((byte*)i + 8)) * (double)f);
		*(float*)((byte*)result + 12) = (float)((double)(*(float*)((byte*)i + 12)) * (double)f);
		*(float*)((byte*)result + 16) = (float)((double)(*(float*)((byte*)i + 16)) * (double)f);
		*(float*)((byte*)result + 20) = (float)((double)(*(float*)((byte*)i + 20)) * (double)f);
		*(float*)((byte*)result + 24) = (float)((double)(*(float*)((byte*)i + 24)) * (double)f);
		*(float*)((byte*)result + 28) = (float)((double)(*(float*)((byte*)i + 28)) * (double)f);
		*(float*)((byte*)result + 32) = (float)((double)(*(float*)((byte*)i + 32)) * (double)f);
		return result;
	}

	/// <summary>
	/// Computes the same element-wise scaling as ScaleTensor, with the scalar given before the
	/// tensor. Example: f = 0.5 applied to a tensor whose diagonal is 2 gives a diagonal of 1.
	/// </summary>
	internal static unsafe Engine.Math.Tensor* ScaleTensorLeft(Engine.Math.Tensor* result, float f, Engine.Math.Tensor* i)
	{
		*(float*)result = (float)((double)(*(float*)i) * (double)f);
		*(float*)((byte*)result + 4) = (float)((double)(*(float*)((byte*)i + 4)) * (double)f);
		*(float*)((byte*)result + 8) = (float)((double)(*(float*)((byte*)i + 8)) * (double)f);
		*(float*)((byte*)result + 12) = (float)((double)(*(float*)((byte*)i + 12)) * (double)f);
		*(float*)((byte*)result + 16) = (float)((double)(*(float*)((byte*)i + 16)) * (double)f);
		*(float*)((byte*)result + 20) = (float)((double)(*(float*)((byte*)i + 20)) * (double)f);
		*(float*)((byte*)result + 24) = (float)((double)(*(float*)((byte*)i + 24)) * (double)f);
		*(float*)((byte*)result + 28) = (float)((double)(*(float*)((byte*)i + 28)) * (double)f);
		*(float*)((byte*)result + 32) = (float)((double)(*(float*)((byte*)i + 32)) * (double)f);
		// Returning the destination lets the scaled tensor feed directly into AddTensors or
		// MultiplyTensors.
		return result;
	}
}
