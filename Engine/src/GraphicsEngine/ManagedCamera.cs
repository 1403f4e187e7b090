/*
 * Holds a native camera pointer; each LookAt overload, by value or by three coordinates, throws on
 * every call.
 */
using System;

namespace GraphicsEngine
{
    public class ManagedCamera
    {
        unsafe Camera* _camera;
        public void LookAt(System.ValueType l)
        {
            throw new Exception("LookAt Unimplemented");
        }

        public void LookAt(float x, float y, float z)
        {
            throw new Exception("LookAt Unimplemented");
        }
    }
}
