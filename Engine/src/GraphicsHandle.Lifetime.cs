using System;
using Engine.GraphicsEngine;
using Engine.Memory;

public unsafe partial class GraphicsHandle
{
	/// <summary>
	/// Holds a graphics engine made by the Factory, whose device is created on the window hWnd.
	/// </summary>
	public GraphicsHandle(IntPtr hWnd)
	{
		_pointer = Factory.Create<GraphicsEngine>();
		GraphicsEngine.Initialize(_pointer, hWnd);
	}

	/// <summary>
	/// Releases the device and the engine; a second call does nothing.
	/// </summary>
	private void ReleasePointer()
	{
		if (_pointer != null)
		{
			IDirect3DDevice9.Release((IDirect3DDevice9*)_pointer->_device);
			Factory.Release(_pointer);
			_pointer = null;
		}
	}
}
