/*
 * Owns a native 3D model through a public pointer and frees it on disposal: the model's object
 * list buffer is deleted and the list reset to empty before the model itself is deleted.
 */
using System;
using System.Runtime.InteropServices;

namespace GraphicsEngine
{
    public class ManagedModel : IDisposable
    {
        public unsafe Model3D* _model;

        unsafe void destroy()
        {
            if (_model != null)
            {
                // Taken by address so the resets below change the list stored inside the model.
                object_list* obj = &_model->_objects;

                if (obj->_data != null)
                {
                    delete(obj->_data);
                }
                obj->_capacity = 0;
                obj->_count = 0;
                obj->_data = null;

                delete(_model);
            }
        }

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
