/*
 * Wraps a native Graphics object. Update and Initialize pass its underlying pointer to native
 * calls, SetDrawSolid writes into that native memory directly, and disposing releases the wrapped
 * object.
 */
using System;
using System.Runtime.InteropServices;

namespace GraphicsEngine
{
    public class ManagedGraphics : IDisposable
    {
        private readonly Graphics myGfx;

        public unsafe void Update()
        {
            _gfxUpdate(Graphics.op_MemberSelection(myGfx));
        }

        /// <summary>
        /// Writes s as a single byte at offset 80 of the native graphics object; the U1 marshalling
        /// keeps the bool to one byte.
        /// </summary>
        public unsafe void SetDrawSolid([MarshalAs(UnmanagedType.U1)]
       bool s)
        {
            *(bool*)((byte*)Graphics.op_MemberSelection(myGfx) + 80) = s;
        }

        unsafe void Initialize(HWND__* hWnd)
        {
            _gfxInitialize(Graphics.op_MemberSelection(myGfx), hWnd);
        }

        public void CloseDebugLog()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    // Placed in finally so the wrapped object is disposed even if code in the try
                    // block throws.
                    myGfx.Dispose();
                }
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
