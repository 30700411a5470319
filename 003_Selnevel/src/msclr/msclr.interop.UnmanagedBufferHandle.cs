/*
 * Frees the native block held in _ptr through NativeMethods.FreeBlock, either on Dispose or, if
 * Dispose was never called, from the finalizer.
 */
using System ;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.CodeDom;
using System.Resources;
using System.Runtime.Versioning;

namespace msclr
{
	namespace interop
	{
		internal class UnmanagedBufferHandle : context_node_base, System.IDisposable
		{
			private unsafe sbyte* _ptr;

			private unsafe void FreeBuffer()
			{
				NativeMethods.FreeBlock(_ptr);
			}

			[HandleProcessCorruptedStateExceptions]
			protected virtual unsafe void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
			{
				// Runs regardless of disposing, because the unmanaged buffer has to be freed on
				// the finalizer path too.
				FreeBuffer();
			}

			public void Dispose()
			{
				Dispose(true);
				System.GC.SuppressFinalize(this);
			}

			~UnmanagedBufferHandle()
			{
				Dispose(false);
			}
		}
	}
}
