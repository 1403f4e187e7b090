/*
 * Owns a native physics scene and steps it with a chosen integrator. SetInterpolationFunction
 * stores the choice in _interp and passes it to the native scene; Update sets the scene time, then
 * calls the RK4, Euler-Cromer or Verlet native step by _interp. Disposal frees the scene's array
 * buffer, resets it, deletes the scene and clears the pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace PhysicsEngine
{
    public class ManagedPhysicsScene : IDisposable
    {
        private unsafe PhysicsScene *_scene;
        private Interpolator _interp;

        unsafe void destroy()
        {
            // Free the scenario
            if (_scene != null)
            {
                // Reads the array 4 bytes into the native scene so its buffer can be deleted
                // before the scene.
                FixedArray* array = (FixedArray*)((byte*)_scene + 4);
                void* vobjs = array->_begin;

                if (vobjs != null)
                {
                    delete(vobjs);
                }
                array->_begin = null;
                array->_end = 0;
                array->_size = 0;
                delete(_scene);
                _scene = null;
            }
        }

        #region Interpolate Funcs

        public enum Interpolator : int
        {
            INTERP_VERLET = 3,
            INTERP_EULER = 2,
            INTERP_RK4 = 1,
            INTERP_NONE = 0,
        }

        public unsafe void SetInterpolationFunction(Enum interp)
        {
            // For example INTERP_EULER becomes param 2, stored locally and sent to the native
            // scene as the matching native value.
            int param = (int)(Interpolator)((object)interp);

            _interp = (Interpolator)param;
            _ScenarioSetIntegrator(_scene, (PhysicsScene.Interpolator)param);
        }

        public unsafe void Update(float t)
        {
			// Update time
			_scene->_time = t;

            // do update based upon interpolation method
            switch (_interp) {
				case Interpolator.INTERP_RK4:
					_ScenarioInterpolateRK4(_scene);
					break;
				case Interpolator.INTERP_EULER:
					_ScenarioInterpolateEulerCromer(_scene);
					break;
				case Interpolator.INTERP_VERLET:
					_ScenarioInterpolateVerlet(_scene);
					break;
				// _interp starts at 0, INTERP_NONE, so before any SetInterpolationFunction call
				// Update only sets the time.
				case Interpolator.INTERP_NONE:
				default:
					break;
            }
        }
        #endregion

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                destroy();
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
