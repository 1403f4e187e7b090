/*
 * Divides a Tensor element by element, reading it as nine consecutive floats and writing into
 * result, which may be the input itself.
 */
using Engine.Math;

internal unsafe partial class Module1
{
	private const int TensorElementCount = 9;

	internal static Tensor* DivideTensorByScalar(Tensor* result, Tensor* tensor, float divisor)
	{
		float* target = (float*)result;
		float* source = (float*)tensor;
		for (int index = 0; index < TensorElementCount; index++)
			target[index] = source[index] / divisor;
		return result;
	}

	internal static Tensor* ScalarDivideTensor(Tensor* result, float dividend, Tensor* tensor)
	{
		float* target = (float*)result;
		float* source = (float*)tensor;
		for (int index = 0; index < TensorElementCount; index++)
			target[index] = source[index] == 0f ? 0f : dividend / source[index];
		return result;
	}
}
