// Stand-in for Direct3D 9 and D3DX, a renderer that cannot run here: the D3DX data types that the
// engine's helpers fill, and a device that the graphics engine creates on the panel's window
// handle and hands each frame to. The device keeps what it is handed and draws nothing.
using System.Runtime.InteropServices;

/// <summary>Sixteen floats, row-major, for row vectors multiplied on the left.</summary>
public unsafe struct D3DXMATRIX
{
	public fixed float m[16];
}

public struct D3DXVECTOR3
{
	public float x, y, z;
}

public struct D3DXVECTOR4
{
	public float x, y, z, w;
}

/// <summary>A half-precision float.</summary>
public struct D3DXFLOAT16
{
	public ushort value;
}

public enum D3DTRANSFORMSTATETYPE
{
	D3DTS_VIEW = 2,
	D3DTS_PROJECTION = 3,
	D3DTS_WORLD = 256,
}

/// <summary>
/// The device: its window, the transforms last set, the triangles handed to the frame under way,
/// and the frames presented.
/// </summary>
public unsafe struct IDirect3DDevice9
{
	public int _hWnd;
	public D3DXMATRIX _world, _view, _projection;
	public uint _primitives;
	public uint _presented;

	public static IDirect3DDevice9* Create(int hWnd)
	{
		IDirect3DDevice9* device = Engine.Memory.Factory.Create<IDirect3DDevice9>();
		device->_hWnd = hWnd;
		return device;
	}

	public static void SetTransform(IDirect3DDevice9* device, D3DTRANSFORMSTATETYPE state, D3DXMATRIX* matrix)
	{
		if (state == D3DTRANSFORMSTATETYPE.D3DTS_VIEW)
			device->_view = *matrix;
		else if (state == D3DTRANSFORMSTATETYPE.D3DTS_PROJECTION)
			device->_projection = *matrix;
		else
			device->_world = *matrix;
	}

	/// <summary>Takes primitiveCount triangles over vertexCount vertices; nothing is drawn.</summary>
	public static void DrawIndexedPrimitiveUP(IDirect3DDevice9* device, uint vertexCount, uint primitiveCount, void* indices, void* vertices, uint vertexStride)
	{
		device->_primitives += primitiveCount;
	}

	public static void Present(IDirect3DDevice9* device)
	{
		device->_presented++;
		device->_primitives = 0;
	}

	public static void Release(IDirect3DDevice9* device)
	{
		Engine.Memory.Factory.Release(device);
	}
}
