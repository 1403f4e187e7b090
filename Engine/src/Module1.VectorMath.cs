/*
 * Provides raw-pointer helpers for four-float vectors and sixteen-float matrices, and reads and
 * writes each component at a fixed byte offset. A vector holds x, y, z, w at offsets 0, 4, 8 and
 * 12, and a matrix stores its rows one after another, with element (row, col) at byte
 * (row*4+col)*4. Most operations take a destination pointer first, fill it, and return that same
 * pointer so calls can be chained or nested. SetVector4XYZ and AllocVector4 write w = 0 and
 * AllocPoint4 writes w = 1. Scaling and negation carry w through unchanged, while length, dot and
 * cross read only x, y and z. The D3DX conversions copy the same layouts without reordering, and
 * the matrix product is built on GetElementPointer and SetMatrixElements.
 */
using System;
using System.Runtime.InteropServices;
using Engine.Math;

partial class Module1
{
    /// <summary>
    /// Compares x, y and z with exact float equality and ignores anything past offset 8. A NaN in
    /// any component makes the result false, while 0 and -0 compare equal. MarshalAs U1 makes the
    /// bool cross into native code as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreEqualVector3(Vector3* v1, Vector3* v2)
    {
        return (*(float*)(v1) == *(float*)(v2)) && (*(float*)((int)v1 + 4) == *(float*)((int)v2 + 4)) && (*(float*)((int)v1 + 8) == *(float*)((int)v2 + 8));
    }

    /// <summary>
    /// Clears all four components, w included, and returns a so the call can be nested in another
    /// expression.
    /// </summary>
    internal static unsafe Vector4* ZeroVector4(Vector4* a)
    {
        *(float*)(a) = 0f;
        *(float*)((int)a + 4) = 0f;
        *(float*)((int)a + 8) = 0f;
        *(float*)((int)a + 12) = 0f;
        return a;
    }

    /// <summary>
    /// Fills x, y and z and forces w to 0, so the result acts as a direction. Adding it to a point
    /// leaves the point's w of 1 unchanged.
    /// </summary>
    internal static unsafe Vector4* SetVector4XYZ(Vector4* a, float x, float y, float z)
    {
        *(float*)(a) = x;
        *(float*)((int)a + 4) = y;
        *(float*)((int)a + 8) = z;
        *(float*)((int)a + 12) = 0f;
        return a;
    }

    /// <summary>
    /// Writes all four components exactly as given and returns a. WriteVector4 performs the same
    /// writes without returning anything.
    /// </summary>
    internal static unsafe Vector4* SetVector4XYZW(Vector4* a, float x, float y, float z, float w)
    {
        *(float*)(a) = x;
        *(float*)((int)a + 4) = y;
        *(float*)((int)a + 8) = z;
        *(float*)((int)a + 12) = w;
        return a;
    }

    internal static unsafe Vector4* AllocPoint4(Vector4* a, float x, float y, float z)
    {
        Vector4* ptr = (Vector4*)(@new(16u));
        bool completed = false;
        Vector4* result;
        try
        {
            // The null check keeps the four writes off a failed allocation.
            if (ptr != null)
            {
                *(float*)(ptr) = x;
                *(float*)((int)ptr + 4) = y;
                *(float*)((int)ptr + 8) = z;
                *(float*)((int)ptr + 12) = 1f;
                result = ptr;
                completed = true;
            }
            else
            {
                result = null;
                completed = true;
            }
        }
        finally
        {
            // completed is set on both normal paths, so this delete runs only if an exception escapes
            // before the pointer is handed back.
            if (!completed)
            {
                delete(ptr);
            }
        }
        return result;
    }

    /// <summary>
    /// Follows the same allocation and null rules as AllocPoint4, but writes w as 0, so the block
    /// holds a direction rather than a point.
    /// </summary>
    internal static unsafe Vector4* AllocVector4(Vector4* a, float x, float y, float z)
    {
        Vector4* ptr = (Vector4*)(@new(16u));
        bool completed = false;
        Vector4* result;
        try
        {
            if (ptr != null)
            {
                *(float*)(ptr) = x;
                *(float*)((int)ptr + 4) = y;
                *(float*)((int)ptr + 8) = z;
                *(float*)((int)ptr + 12) = 0f;
                result = ptr;
                completed = true;
            }
            else
            {
                result = null;
                completed = true;
            }
        }
        finally
        {
            // As in AllocPoint4, the block is freed here only when an exception leaves the try
            // before completed is set. On both normal paths the caller receives either the pointer
            // or null.
            if (!completed)
            {
                delete(ptr);
            }
        }
        return result;
    }

    /// <summary>
    /// Performs the same four writes as SetVector4XYZW, for callers that do not need the pointer
    /// back.
    /// </summary>
    internal static unsafe void WriteVector4(Vector4* a, float x, float y, float z, float w)
    {
        *(float*)(a) = x;
        *(float*)((int)a + 4) = y;
        *(float*)((int)a + 8) = z;
        *(float*)((int)a + 12) = w;
    }

    /// <summary>
    /// Turns a component index into an address i*4 bytes past a: 0 gives x, 1 gives y, 2 gives z
    /// and 3 gives w. The index is not range-checked, so callers must keep it within 0 to 3 to stay
    /// inside the vector.
    /// </summary>
    internal static unsafe float* GetComponentPointer(Vector4* a, uint i)
    {
        return (float*)((int)(i * 4u) + (long)a);
    }

    /// <summary>
    /// Copies x, y and z into a Vector3 and drops w, then returns b.
    /// </summary>
    internal static unsafe Vector3* CopyToVector3(Vector4* a, Vector3* b)
    {
        float z;
        float y;
        // All three values are read before any is written, so the copy stays correct even if b
        // overlaps a.
        float x = *(float*)(a);
        y = *(float*)((int)a + 4);
        z = *(float*)((int)a + 8);
        *(float*)(b) = x;
        *(float*)((int)b + 4) = y;
        *(float*)((int)b + 8) = z;
        return b;
    }

    /// <summary>
    /// Copies all four floats into the D3DX vector in the same order, with no conversion, and
    /// returns b. Reading every value first lets a and b share memory.
    /// </summary>
    internal static unsafe D3DXVECTOR4* CopyToD3DXVector4(Vector4* a, D3DXVECTOR4* b)
    {
        float w;
        float y;
        float z;
        float x = *(float*)(a);
        y = *(float*)((int)a + 4);
        z = *(float*)((int)a + 8);
        w = *(float*)((int)a + 12);
        *(float*)(b) = x;
        *(float*)((int)b + 4) = y;
        *(float*)((int)b + 8) = z;
        *(float*)((int)b + 12) = w;
        return b;
    }

    /// <summary>
    /// Returns the Euclidean length of x, y and z only. Because w is ignored, a point with w = 1
    /// measures as its distance from the origin. Example: (3, 4, 0, w) gives 9 + 16 + 0 = 25, so
    /// the length is 5.
    /// </summary>
    internal static unsafe float GetVector4Length(Vector4* a)
    {
        double z;
        double x;
        double y = *(float*)((int)a + 4);
        x = *(float*)(a);
        z = *(float*)((int)a + 8);
        // The squares are summed in double, but the sum is rounded to float before the square
        // root, and the root is rounded to float again.
        return (float)Math.Sqrt((float)(x * x + y * y + z * z));
    }

    /// <summary>
    /// Produces the same sum as GetVector4Length without the square root, which suits comparing
    /// distances. Example: (1, 2, 2, w) gives 1 + 4 + 4 = 9.
    /// </summary>
    internal static unsafe float GetVector4LengthSquared(Vector4* a)
    {
        double z;
        double x;
        double y = *(float*)((int)a + 4);
        x = *(float*)(a);
        z = *(float*)((int)a + 8);
        return (float)(x * x + y * y + z * z);
    }

    /// <summary>
    /// Adds all four components, w included, into a. Point plus direction keeps w = 1 and direction
    /// plus direction keeps w = 0, but point plus point yields w = 2. Each slot of a is written
    /// only after the same slot of v1 and v2 is read, so a may be the same vector as v1 or v2.
    /// </summary>
    internal static unsafe Vector4* AddVector4(Vector4* a, Vector4* v1, Vector4* v2)
    {
        *(float*)(a) = (float)*(float*)(v1) + (float)*(float*)(v2);
        *(float*)((int)a + 4) = (float)*(float*)((int)v1 + 4) + (float)*(float*)((int)v2 + 4);
        *(float*)((int)a + 8) = (float)*(float*)((int)v1 + 8) + (float)*(float*)((int)v2 + 8);
        *(float*)((int)a + 12) = (float)*(float*)((int)v1 + 12) + (float)*(float*)((int)v2 + 12);
        return a;
    }

    /// <summary>
    /// Subtracts component by component, w included. Point minus point gives w = 0, a direction,
    /// and point minus direction keeps w = 1. As in AddVector4, a may alias either input.
    /// </summary>
    internal static unsafe Vector4* SubtractVector4(Vector4* a, Vector4* v1, Vector4* v2)
    {
        *(float*)(a) = (float)*(float*)(v1) - (float)*(float*)(v2);
        *(float*)((int)a + 4) = (float)*(float*)((int)v1 + 4) - (float)*(float*)((int)v2 + 4);
        *(float*)((int)a + 8) = (float)*(float*)((int)v1 + 8) - (float)*(float*)((int)v2 + 8);
        *(float*)((int)a + 12) = (float)*(float*)((int)v1 + 12) - (float)*(float*)((int)v2 + 12);
        return a;
    }

    /// <summary>
    /// Returns the dot product of x, y and z only and skips w. Products and the sum are formed in
    /// double and rounded to float once at the end. Example: (1, 2, 3) and (4, 5, 6) give 4 + 10 +
    /// 18 = 32.
    /// </summary>
    internal static unsafe float DotVector4(Vector4* v1, Vector4* v2)
    {
        return (float)((double)*(float*)((int)v1 + 4) * (double)*(float*)((int)v2 + 4) + (double)*(float*)(v1) * (double)*(float*)(v2) + (double)*(float*)((int)v1 + 8) * (double)*(float*)((int)v2 + 8));
    }

    /// <summary>
    /// Computes the cross product v1 × v2 of the x, y, z parts and sets w to 0, so the result is a
    /// direction. Example: (1, 0, 0) × (0, 1, 0) gives x = 0*0 - 0*1 = 0, y = 0*0 - 1*0 = 0 and z =
    /// 1*1 - 0*0 = 1. a must not share memory with v1 or v2, because a's x is written before the
    /// inputs' x values are read for the y result.
    /// </summary>
    internal static unsafe Vector4* CrossVector3(Vector4* a, Vector4* v1, Vector4* v2)
    {
        *(float*)(a) = (float)((double)*(float*)((int)v1 + 4) * (double)*(float*)((int)v2 + 8) - (double)*(float*)((int)v1 + 8) * (double)*(float*)((int)v2 + 4));
        *(float*)((int)a + 4) = (float)((double)*(float*)((int)v1 + 8) * (double)*(float*)(v2) - (double)*(float*)(v1) * (double)*(float*)((int)v2 + 8));
        *(float*)((int)a + 8) = (float)((double)*(float*)((int)v2 + 4) * (double)*(float*)(v1) - (double)*(float*)(v2) * (double)*(float*)((int)v1 + 4));
        *(float*)((int)a + 12) = 0f;
        return a;
    }

    /// <summary>
    /// Negates x, y and z but keeps w, so a point stays a point (w = 1) mirrored through the
    /// origin. Every value is read before any write, so a may equal v.
    /// </summary>
    internal static unsafe Vector4* NegateVector4(Vector4* a, Vector4* v)
    {
        float w;
        float z;
        float y;
        float x = -*(float*)(v);
        y = -*(float*)((int)v + 4);
        z = -*(float*)((int)v + 8);
        w = *(float*)((int)v + 12);
        *(float*)(a) = x;
        *(float*)((int)a + 4) = y;
        *(float*)((int)a + 8) = z;
        *(float*)((int)a + 12) = w;
        return a;
    }

    /// <summary>
    /// Scales x, y and z by f and copies w unchanged, so scaling a point keeps its w of 1. Example:
    /// (1, 2, 3, 1) times 2 gives (2, 4, 6, 1). a may equal v, because w is read first and each
    /// other slot is read before it is written.
    /// </summary>
    internal static unsafe Vector4* MultiplyVector4ByScalar(Vector4* a, Vector4* v, float f)
    {
        float w = *(float*)((int)v + 12);
        *(float*)(a) = (float)*(float*)(v) * (float)f;
        *(float*)((int)a + 4) = (float)*(float*)((int)v + 4) * (float)f;
        *(float*)((int)a + 8) = (float)*(float*)((int)v + 8) * (float)f;
        *(float*)((int)a + 12) = w;
        return a;
    }

    /// <summary>
    /// Gives the same result as MultiplyVector4ByScalar, with the operands in scalar-first order.
    /// </summary>
    internal static unsafe Vector4* MultiplyScalarByVector4(Vector4* a, float f, Vector4* v)
    {
        float w = *(float*)((int)v + 12);
        *(float*)(a) = (float)*(float*)(v) * (float)f;
        *(float*)((int)a + 4) = (float)*(float*)((int)v + 4) * (float)f;
        *(float*)((int)a + 8) = (float)*(float*)((int)v + 8) * (float)f;
        *(float*)((int)a + 12) = w;
        return a;
    }

    /// <summary>
    /// Divides x, y and z by f and keeps w. f is not checked, so with f = 0 a nonzero component
    /// becomes positive or negative infinity and a zero component becomes NaN, following float
    /// division.
    /// </summary>
    internal static unsafe Vector4* DivideVector4ByScalar(Vector4* a, Vector4* v, float f)
    {
        float w = *(float*)((int)v + 12);
        *(float*)(a) = (float)*(float*)(v) / (float)f;
        *(float*)((int)a + 4) = (float)*(float*)((int)v + 4) / (float)f;
        *(float*)((int)a + 8) = (float)*(float*)((int)v + 8) / (float)f;
        *(float*)((int)a + 12) = w;
        return a;
    }

    /// <summary>
    /// Divides f by each of x, y and z and keeps w. A zero component yields infinity for a nonzero
    /// f. Example: f = 1 and (2, 4, 0.5, w) give (0.5, 0.25, 2, w).
    /// </summary>
    internal static unsafe Vector4* DivideScalarByVector4(Vector4* a, float f, Vector4* v)
    {
        float w = *(float*)((int)v + 12);
        *(float*)(a) = (float)f / (float)*(float*)(v);
        *(float*)((int)a + 4) = (float)f / (float)*(float*)((int)v + 4);
        *(float*)((int)a + 8) = (float)f / (float)*(float*)((int)v + 8);
        *(float*)((int)a + 12) = w;
        return a;
    }

    /// <summary>
    /// Compares all four components with exact float equality, so a point and a direction with the
    /// same x, y, z differ through w. A NaN anywhere gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreEqualVector4(Vector4* v1, Vector4* v2)
    {
        return (*(float*)(v1) == *(float*)(v2)) && (*(float*)((int)v1 + 4) == *(float*)((int)v2 + 4)) && (*(float*)((int)v1 + 8) == *(float*)((int)v2 + 8)) && (*(float*)((int)v1 + 12) == *(float*)((int)v2 + 12));
    }

    /// <summary>
    /// Writes 1 on the diagonal and 0 elsewhere. Under the row-major layout, offsets 0, 20, 40 and
    /// 60 are elements (0,0), (1,1), (2,2) and (3,3).
    /// </summary>
    internal static unsafe Matrix* SetMatrixIdentity(Matrix* a)
    {
        *(float*)(a) = 1f;
        *(float*)((int)a + 4) = 0f;
        *(float*)((int)a + 8) = 0f;
        *(float*)((int)a + 12) = 0f;
        *(float*)((int)a + 16) = 0f;
        *(float*)((int)a + 20) = 1f;
        *(float*)((int)a + 24) = 0f;
        *(float*)((int)a + 28) = 0f;
        *(float*)((int)a + 32) = 0f;
        *(float*)((int)a + 36) = 0f;
        *(float*)((int)a + 40) = 1f;
        *(float*)((int)a + 44) = 0f;
        *(float*)((int)a + 48) = 0f;
        *(float*)((int)a + 52) = 0f;
        *(float*)((int)a + 56) = 0f;
        *(float*)((int)a + 60) = 1f;
        return a;
    }

    /// <summary>
    /// Stores the sixteen arguments row by row, with eRC going to byte (R*4+C)*4; e23, for
    /// instance, lands at offset 44. MultiplyMatrix relies on this call to write its result only
    /// after every input has been read.
    /// </summary>
    internal static unsafe Matrix* SetMatrixElements(Matrix* a, float e00, float e01, float e02, float e03, float e10, float e11, float e12, float e13, float e20, float e21, float e22, float e23, float e30, float e31, float e32, float e33)
    {
        *(float*)(a) = e00;
        *(float*)((int)a + 4) = e01;
        *(float*)((int)a + 8) = e02;
        *(float*)((int)a + 12) = e03;
        *(float*)((int)a + 16) = e10;
        *(float*)((int)a + 20) = e11;
        *(float*)((int)a + 24) = e12;
        *(float*)((int)a + 28) = e13;
        *(float*)((int)a + 32) = e20;
        *(float*)((int)a + 36) = e21;
        *(float*)((int)a + 40) = e22;
        *(float*)((int)a + 44) = e23;
        *(float*)((int)a + 48) = e30;
        *(float*)((int)a + 52) = e31;
        *(float*)((int)a + 56) = e32;
        *(float*)((int)a + 60) = e33;
        return a;
    }

    /// <summary>
    /// Copies the D3DX matrix element for element in the same order, without transposing. All
    /// sixteen values are read before any write, so a may overlap mat.
    /// </summary>
    internal static unsafe Matrix* CopyFromD3DXMatrix(Matrix* a, D3DXMATRIX* mat)
    {
        float m33;
        float m32;
        float m31;
        float m30;
        float m23;
        float m22;
        float m21;
        float m20;
        float m13;
        float m12;
        float m11;
        float m10;
        float m03;
        float m02;
        float m01;
        float m00 = *(float*)(mat);
        m01 = *(float*)((int)mat + 4);
        m02 = *(float*)((int)mat + 8);
        m03 = *(float*)((int)mat + 12);
        m10 = *(float*)((int)mat + 16);
        m11 = *(float*)((int)mat + 20);
        m12 = *(float*)((int)mat + 24);
        m13 = *(float*)((int)mat + 28);
        m20 = *(float*)((int)mat + 32);
        m21 = *(float*)((int)mat + 36);
        m22 = *(float*)((int)mat + 40);
        m23 = *(float*)((int)mat + 44);
        m30 = *(float*)((int)mat + 48);
        m31 = *(float*)((int)mat + 52);
        m32 = *(float*)((int)mat + 56);
        m33 = *(float*)((int)mat + 60);
        *(float*)(a) = m00;
        *(float*)((int)a + 4) = m01;
        *(float*)((int)a + 8) = m02;
        *(float*)((int)a + 12) = m03;
        *(float*)((int)a + 16) = m10;
        *(float*)((int)a + 20) = m11;
        *(float*)((int)a + 24) = m12;
        *(float*)((int)a + 28) = m13;
        *(float*)((int)a + 32) = m20;
        *(float*)((int)a + 36) = m21;
        *(float*)((int)a + 40) = m22;
        *(float*)((int)a + 44) = m23;
        *(float*)((int)a + 48) = m30;
        *(float*)((int)a + 52) = m31;
        *(float*)((int)a + 56) = m32;
        *(float*)((int)a + 60) = m33;
        return a;
    }

    /// <summary>
    /// Performs the same writes as SetMatrixElements, for callers that do not need the pointer
    /// back.
    /// </summary>
    internal static unsafe void WriteMatrixElements(Matrix* a, float e00, float e01, float e02, float e03, float e10, float e11, float e12, float e13, float e20, float e21, float e22, float e23, float e30, float e31, float e32, float e33)
    {
        *(float*)(a) = e00;
        *(float*)((int)a + 4) = e01;
        *(float*)((int)a + 8) = e02;
        *(float*)((int)a + 12) = e03;
        *(float*)((int)a + 16) = e10;
        *(float*)((int)a + 20) = e11;
        *(float*)((int)a + 24) = e12;
        *(float*)((int)a + 28) = e13;
        *(float*)((int)a + 32) = e20;
        *(float*)((int)a + 36) = e21;
        *(float*)((int)a + 40) = e22;
        *(float*)((int)a + 44) = e23;
        *(float*)((int)a + 48) = e30;
        *(float*)((int)a + 52) = e31;
        *(float*)((int)a + 56) = e32;
        *(float*)((int)a + 60) = e33;
    }

    /// <summary>
    /// Reverses CopyFromD3DXMatrix: same element order, no transpose, and every value is read
    /// before b is written.
    /// </summary>
    internal static unsafe D3DXMATRIX* CopyToD3DXMatrix(Matrix* a, D3DXMATRIX* b)
    {
        float m33;
        float m32;
        float m31;
        float m30;
        float m23;
        float m22;
        float m21;
        float m20;
        float m13;
        float m12;
        float m11;
        float m10;
        float m03;
        float m02;
        float m01;
        float m00 = *(float*)(a);
        m01 = *(float*)((int)a + 4);
        m02 = *(float*)((int)a + 8);
        m03 = *(float*)((int)a + 12);
        m10 = *(float*)((int)a + 16);
        m11 = *(float*)((int)a + 20);
        m12 = *(float*)((int)a + 24);
        m13 = *(float*)((int)a + 28);
        m20 = *(float*)((int)a + 32);
        m21 = *(float*)((int)a + 36);
        m22 = *(float*)((int)a + 40);
        m23 = *(float*)((int)a + 44);
        m30 = *(float*)((int)a + 48);
        m31 = *(float*)((int)a + 52);
        m32 = *(float*)((int)a + 56);
        m33 = *(float*)((int)a + 60);
        *(float*)(b) = m00;
        *(float*)((int)b + 4) = m01;
        *(float*)((int)b + 8) = m02;
        *(float*)((int)b + 12) = m03;
        *(float*)((int)b + 16) = m10;
        *(float*)((int)b + 20) = m11;
        *(float*)((int)b + 24) = m12;
        *(float*)((int)b + 28) = m13;
        *(float*)((int)b + 32) = m20;
        *(float*)((int)b + 36) = m21;
        *(float*)((int)b + 40) = m22;
        *(float*)((int)b + 44) = m23;
        *(float*)((int)b + 48) = m30;
        *(float*)((int)b + 52) = m31;
        *(float*)((int)b + 56) = m32;
        *(float*)((int)b + 60) = m33;
        return b;
    }

    /// <summary>
    /// Returns the address of element (row, col) under the row-major layout. Example: row 2, col 3
    /// gives (2*4 + 3)*4 = 44 bytes past a. Neither index is range-checked, so both must stay
    /// within 0 to 3.
    /// </summary>
    internal static unsafe float* GetElementPointer(Matrix* a, uint row, uint col)
    {
        return (float*)((int)((row * 4u + col) * 4u) + (long)a);
    }

    /// <summary>
    /// Takes a flat index i = row*4 + col instead of a row and column, so i = 11 reaches the same
    /// element (2, 3) at byte 44. i must stay within 0 to 15.
    /// </summary>
    internal static unsafe float* GetElementPointerByIndex(Matrix* a, uint i)
    {
        return (float*)((int)(i * 4u) + (long)a);
    }

    /// <summary>
    /// Overwrites a with a pure translation: the identity, with Offset's x, y and z placed in the
    /// last column at offsets 12, 28 and 44. Offset's w is ignored. Under the standard matrix
    /// product, this matrix times a column (x', y', z', 1) adds the offset, while a direction with
    /// w = 0 passes through unchanged.
    /// </summary>
    internal static unsafe Matrix* SetMatrixTranslation(Matrix* a, Vector4* Offset)
    {
        float z;
        float y;
        float x = *(float*)(Offset);
        y = *(float*)((int)Offset + 4);
        z = *(float*)((int)Offset + 8);
        *(float*)(a) = 1f;
        *(float*)((int)a + 4) = 0f;
        *(float*)((int)a + 8) = 0f;
        *(float*)((int)a + 12) = x;
        *(float*)((int)a + 16) = 0f;
        *(float*)((int)a + 20) = 1f;
        *(float*)((int)a + 24) = 0f;
        *(float*)((int)a + 28) = y;
        *(float*)((int)a + 32) = 0f;
        *(float*)((int)a + 36) = 0f;
        *(float*)((int)a + 40) = 1f;
        *(float*)((int)a + 44) = z;
        *(float*)((int)a + 48) = 0f;
        *(float*)((int)a + 52) = 0f;
        *(float*)((int)a + 56) = 0f;
        *(float*)((int)a + 60) = 1f;
        return a;
    }

    /// <summary>
    /// Computes a = m1 × m2 in the usual row-by-column sense: element (r, c) is the sum over k of
    /// m1(r, k) * m2(k, c). Each product and sum is formed in double and rounded to float once per
    /// element.
    /// </summary>
    internal static unsafe Matrix* MultiplyMatrix(Matrix* a, Matrix* m1, Matrix* m2)
    {
        // The first eleven results read through these element pointers, named l for m1 and r for
        // m2 followed by row and column digits. The last five results spell out the byte offsets
        // directly.
        float* l21 = GetElementPointer(m1, 2u, 1u);
        float* r12 = GetElementPointer(m2, 1u, 2u);
        float* l20 = GetElementPointer(m1, 2u, 0u);
        float* r02 = GetElementPointer(m2, 0u, 2u);
        float* l22 = GetElementPointer(m1, 2u, 2u);
        float* r22 = GetElementPointer(m2, 2u, 2u);
        float* l23 = GetElementPointer(m1, 2u, 3u);
        float* r32 = GetElementPointer(m2, 3u, 2u);
        float* r11 = GetElementPointer(m2, 1u, 1u);
        float* r01 = GetElementPointer(m2, 0u, 1u);
        float* r21 = GetElementPointer(m2, 2u, 1u);
        float* r31 = GetElementPointer(m2, 3u, 1u);
        float* r10 = GetElementPointer(m2, 1u, 0u);
        float* r00 = GetElementPointer(m2, 0u, 0u);
        float* r20 = GetElementPointer(m2, 2u, 0u);
        float* r30 = GetElementPointer(m2, 3u, 0u);
        float* l11 = GetElementPointer(m1, 1u, 1u);
        float* r13 = GetElementPointer(m2, 1u, 3u);
        float* l10 = GetElementPointer(m1, 1u, 0u);
        float* r03 = GetElementPointer(m2, 0u, 3u);
        float* l12 = GetElementPointer(m1, 1u, 2u);
        float* r23 = GetElementPointer(m2, 2u, 3u);
        float* l13 = GetElementPointer(m1, 1u, 3u);
        float* r33 = GetElementPointer(m2, 3u, 3u);
        float* l01 = GetElementPointer(m1, 0u, 1u);
        float* l00 = GetElementPointer(m1, 0u, 0u);
        float* l02 = GetElementPointer(m1, 0u, 2u);
        float* l03 = GetElementPointer(m1, 0u, 3u);

        // All sixteen arguments are evaluated before SetMatrixElements writes anything, so a may
        // be the same matrix as m1 or m2. Example: element (2, 3) combines m1 bytes 32, 36, 40 and
        // 44 (row 2) with m2 bytes 12, 28, 44 and 60 (column 3).
        SetMatrixElements(a,
            (float)((double)*l01 * (double)*r10 + (double)*l00 * (double)*r00 + (double)*l02 * (double)*r20 + (double)*l03 * (double)*r30),
            (float)((double)*l01 * (double)*r11 + (double)*l00 * (double)*r01 + (double)*l02 * (double)*r21 + (double)*l03 * (double)*r31),
            (float)((double)*l01 * (double)*r12 + (double)*l00 * (double)*r02 + (double)*l02 * (double)*r22 + (double)*l03 * (double)*r32),
            (float)((double)*l01 * (double)*r13 + (double)*l00 * (double)*r03 + (double)*l02 * (double)*r23 + (double)*l03 * (double)*r33),
            (float)((double)*l11 * (double)*r10 + (double)*l10 * (double)*r00 + (double)*l12 * (double)*r20 + (double)*l13 * (double)*r30),
            (float)((double)*l11 * (double)*r11 + (double)*l10 * (double)*r01 + (double)*l12 * (double)*r21 + (double)*l13 * (double)*r31),
            (float)((double)*l11 * (double)*r12 + (double)*l10 * (double)*r02 + (double)*l12 * (double)*r22 + (double)*l13 * (double)*r32),
            (float)((double)*l11 * (double)*r13 + (double)*l10 * (double)*r03 + (double)*l12 * (double)*r23 + (double)*l13 * (double)*r33),
            (float)((double)*l21 * (double)*r10 + (double)*l20 * (double)*r00 + (double)*l22 * (double)*r20 + (double)*l23 * (double)*r30),
            (float)((double)*l21 * (double)*r11 + (double)*l20 * (double)*r01 + (double)*l22 * (double)*r21 + (double)*l23 * (double)*r31),
            (float)((double)*l21 * (double)*r12 + (double)*l20 * (double)*r02 + (double)*l22 * (double)*r22 + (double)*l23 * (double)*r32),
            (float)((double)*(float*)((int)m1 + 32) * (double)*(float*)((int)m2 + 12) + (double)*(float*)((int)m1 + 36) * (double)*(float*)((int)m2 + 28) + (double)*(float*)((int)m1 + 40) * (double)*(float*)((int)m2 + 44) + (double)*(float*)((int)m1 + 44) * (double)*(float*)((int)m2 + 60)),
            (float)((double)*(float*)((int)m2 + 16) * (double)*(float*)((int)m1 + 52) + (double)*(float*)((int)m1 + 48) * (double)*(float*)(m2) + (double)*(float*)((int)m2 + 32) * (double)*(float*)((int)m1 + 56) + (double)*(float*)((int)m2 + 48) * (double)*(float*)((int)m1 + 60)),
            (float)((double)*(float*)((int)m2 + 4) * (double)*(float*)((int)m1 + 48) + (double)*(float*)((int)m2 + 20) * (double)*(float*)((int)m1 + 52) + (double)*(float*)((int)m2 + 36) * (double)*(float*)((int)m1 + 56) + (double)*(float*)((int)m2 + 52) * (double)*(float*)((int)m1 + 60)),
            (float)((double)*(float*)((int)m2 + 8) * (double)*(float*)((int)m1 + 48) + (double)*(float*)((int)m2 + 24) * (double)*(float*)((int)m1 + 52) + (double)*(float*)((int)m2 + 40) * (double)*(float*)((int)m1 + 56) + (double)*(float*)((int)m2 + 56) * (double)*(float*)((int)m1 + 60)),
            (float)((double)*(float*)((int)m1 + 48) * (double)*(float*)((int)m2 + 12) + (double)*(float*)((int)m1 + 52) * (double)*(float*)((int)m2 + 28) + (double)*(float*)((int)m1 + 56) * (double)*(float*)((int)m2 + 44) + (double)*(float*)((int)m1 + 60) * (double)*(float*)((int)m2 + 60)));
        return a;
    }

    /// <summary>
    /// Adds the matrices element by element. Each slot of a is written only after the same slot of
    /// m1 and m2 is read, so a may alias either input.
    /// </summary>
    internal static unsafe Matrix* AddMatrix(Matrix* a, Matrix* m1, Matrix* m2)
    {
        *(float*)(a) = (float)*(float*)(m1) + (float)*(float*)(m2);
        *(float*)((int)a + 4) = (float)*(float*)((int)m1 + 4) + (float)*(float*)((int)m2 + 4);
        *(float*)((int)a + 8) = (float)*(float*)((int)m1 + 8) + (float)*(float*)((int)m2 + 8);
        *(float*)((int)a + 12) = (float)*(float*)((int)m1 + 12) + (float)*(float*)((int)m2 + 12);
        *(float*)((int)a + 16) = (float)*(float*)((int)m1 + 16) + (float)*(float*)((int)m2 + 16);
        *(float*)((int)a + 20) = (float)*(float*)((int)m1 + 20) + (float)*(float*)((int)m2 + 20);
        *(float*)((int)a + 24) = (float)*(float*)((int)m1 + 24) + (float)*(float*)((int)m2 + 24);
        *(float*)((int)a + 28) = (float)*(float*)((int)m1 + 28) + (float)*(float*)((int)m2 + 28);
        *(float*)((int)a + 32) = (float)*(float*)((int)m1 + 32) + (float)*(float*)((int)m2 + 32);
        *(float*)((int)a + 36) = (float)*(float*)((int)m1 + 36) + (float)*(float*)((int)m2 + 36);
        *(float*)((int)a + 40) = (float)*(float*)((int)m1 + 40) + (float)*(float*)((int)m2 + 40);
        *(float*)((int)a + 44) = (float)*(float*)((int)m1 + 44) + (float)*(float*)((int)m2 + 44);
        *(float*)((int)a + 48) = (float)*(float*)((int)m1 + 48) + (float)*(float*)((int)m2 + 48);
        *(float*)((int)a + 52) = (float)*(float*)((int)m1 + 52) + (float)*(float*)((int)m2 + 52);
        *(float*)((int)a + 56) = (float)*(float*)((int)m1 + 56) + (float)*(float*)((int)m2 + 56);
        *(float*)((int)a + 60) = (float)*(float*)((int)m1 + 60) + (float)*(float*)((int)m2 + 60);
        return a;
    }

    /// <summary>
    /// Computes m1 - m2 element by element, under the same aliasing rule as AddMatrix.
    /// </summary>
    internal static unsafe Matrix* SubtractMatrix(Matrix* a, Matrix* m1, Matrix* m2)
    {
        *(float*)(a) = (float)*(float*)(m1) - (float)*(float*)(m2);
        *(float*)((int)a + 4) = (float)*(float*)((int)m1 + 4) - (float)*(float*)((int)m2 + 4);
        *(float*)((int)a + 8) = (float)*(float*)((int)m1 + 8) - (float)*(float*)((int)m2 + 8);
        *(float*)((int)a + 12) = (float)*(float*)((int)m1 + 12) - (float)*(float*)((int)m2 + 12);
        *(float*)((int)a + 16) = (float)*(float*)((int)m1 + 16) - (float)*(float*)((int)m2 + 16);
        *(float*)((int)a + 20) = (float)*(float*)((int)m1 + 20) - (float)*(float*)((int)m2 + 20);
        *(float*)((int)a + 24) = (float)*(float*)((int)m1 + 24) - (float)*(float*)((int)m2 + 24);
        *(float*)((int)a + 28) = (float)*(float*)((int)m1 + 28) - (float)*(float*)((int)m2 + 28);
        *(float*)((int)a + 32) = (float)*(float*)((int)m1 + 32) - (float)*(float*)((int)m2 + 32);
        *(float*)((int)a + 36) = (float)*(float*)((int)m1 + 36) - (float)*(float*)((int)m2 + 36);
        *(float*)((int)a + 40) = (float)*(float*)((int)m1 + 40) - (float)*(float*)((int)m2 + 40);
        *(float*)((int)a + 44) = (float)*(float*)((int)m1 + 44) - (float)*(float*)((int)m2 + 44);
        *(float*)((int)a + 48) = (float)*(float*)((int)m1 + 48) - (float)*(float*)((int)m2 + 48);
        *(float*)((int)a + 52) = (float)*(float*)((int)m1 + 52) - (float)*(float*)((int)m2 + 52);
        *(float*)((int)a + 56) = (float)*(float*)((int)m1 + 56) - (float)*(float*)((int)m2 + 56);
        *(float*)((int)a + 60) = (float)*(float*)((int)m1 + 60) - (float)*(float*)((int)m2 + 60);
        return a;
    }

    /// <summary>
    /// Negates all sixteen elements, including the bottom row and (3,3), so negating a translation
    /// matrix also turns its 1s into -1. Every value is read before any write, so a may equal m.
    /// </summary>
    internal static unsafe Matrix* NegateMatrix(Matrix* a, Matrix* m)
    {
        float m33;
        float m32;
        float m31;
        float m30;
        float m23;
        float m22;
        float m21;
        float m20;
        float m13;
        float m12;
        float m11;
        float m10;
        float m03;
        float m02;
        float m01;
        float m00 = -*(float*)(m);
        m01 = -*(float*)((int)m + 4);
        m02 = -*(float*)((int)m + 8);
        m03 = -*(float*)((int)m + 12);
        m10 = -*(float*)((int)m + 16);
        m11 = -*(float*)((int)m + 20);
        m12 = -*(float*)((int)m + 24);
        m13 = -*(float*)((int)m + 28);
        m20 = -*(float*)((int)m + 32);
        m21 = -*(float*)((int)m + 36);
        m22 = -*(float*)((int)m + 40);
        m23 = -*(float*)((int)m + 44);
        m30 = -*(float*)((int)m + 48);
        m31 = -*(float*)((int)m + 52);
        m32 = -*(float*)((int)m + 56);
        m33 = -*(float*)((int)m + 60);
        *(float*)(a) = m00;
        *(float*)((int)a + 4) = m01;
        *(float*)((int)a + 8) = m02;
        *(float*)((int)a + 12) = m03;
        *(float*)((int)a + 16) = m10;
        *(float*)((int)a + 20) = m11;
        *(float*)((int)a + 24) = m12;
        *(float*)((int)a + 28) = m13;
        *(float*)((int)a + 32) = m20;
        *(float*)((int)a + 36) = m21;
        *(float*)((int)a + 40) = m22;
        *(float*)((int)a + 44) = m23;
        *(float*)((int)a + 48) = m30;
        *(float*)((int)a + 52) = m31;
        *(float*)((int)a + 56) = m32;
        *(float*)((int)a + 60) = m33;
        return a;
    }
}
