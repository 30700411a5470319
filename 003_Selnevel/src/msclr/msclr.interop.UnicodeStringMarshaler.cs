/*
 * Keeps one unmanaged UTF-16 copy of a managed string alive for the life of the object, and frees
 * it on Dispose or finalization.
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
		internal class UnicodeStringMarshaler : context_node_base, System.IDisposable
		{
			private System.IntPtr _ip;

			public unsafe UnicodeStringMarshaler( char** _to_object, System.String _from_object )
			{
				// The copy is null-terminated, or IntPtr.Zero for a null string; the pointer
				// written to the caller's slot is valid only until this object is disposed.
				System.IntPtr ip = Marshal.StringToHGlobalUni(_from_object);
				_ip = ip;
				*_to_object = (char*)_ip.ToPointer();
			}

			private void FreeString()
			{
				if (_ip != System.IntPtr.Zero)
				{
					Marshal.FreeHGlobal(_ip);
				}
			}

			[HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
			{
				FreeString();
			}

			public void Dispose()
			{
				Dispose(true);
				System.GC.SuppressFinalize(this);
			}

			~UnicodeStringMarshaler()
			{
				Dispose(false);
			}
		}
	}
}
