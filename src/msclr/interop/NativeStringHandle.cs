/*
 * Copies a managed string into unmanaged UTF-16 memory and writes its address into a
 * caller-supplied char pointer. Dispose and the finalizer both release the buffer through
 * FreeBuffer.
 */
using System;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    // Holds an unmanaged wide-character copy of a managed string and frees it on disposal.
    internal class NativeStringHandle : context_node_base, IDisposable
    {
        private IntPtr _ip;

        public unsafe NativeStringHandle(char** _to_object, string _from_object)
        {
            // A null string yields IntPtr.Zero, so the caller's pointer becomes null.
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)_ip.ToPointer();
        }

        ~NativeStringHandle()
        {
            Dispose(false);
        }

        private void FreeBuffer()
        {
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
                // Zeroing the handle makes any later release a no-op.
                _ip = IntPtr.Zero;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            FreeBuffer();
        }

        public void Dispose()
        {
            Dispose(true);
            // The buffer is already freed, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }
    }
}
