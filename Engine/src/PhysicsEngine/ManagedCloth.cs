/*
 * Owns a native cloth through a public pointer. The spring constant goes through a native setter
 * while dampening is written straight into the cloth's field, and disposal runs the native free
 * call before deleting the cloth and clearing the pointer.
 */
using System;
using System.Runtime.InteropServices;

using GraphicsEngine;

namespace PhysicsEngine
{
    public class ManagedCloth : IDisposable
    {
        public unsafe Cloth* _cloth;

        unsafe void destroy()
        {
            if (_cloth != null)
            {
                // Runs before delete because the free call still reads the cloth struct that
                // delete then releases.
                _clothfree(_cloth);
                delete(_cloth);
                // Cleared so a later destroy call sees null and frees nothing.
                _cloth = null;
            }
        }

        public unsafe void SetSpringConstant(float k)
        {
            _clothSetStrength(_cloth, k);
        }

        public unsafe void SetDampening(float d)
        {
            _cloth->_dampening = d;
        }

        /// <summary>
        /// Repeats destroy inline and clears _cloth, so a second Dispose frees nothing.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Cloth* cloth = _cloth;
                if (cloth != null)
                {
                    _clothfree(cloth);
                    delete(cloth);
                    _cloth = null;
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
