/*
 * Owns a list of objects tied to one marshaling scope, and when disposed, disposes each list entry
 * that implements IDisposable.
 */
using System ;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;
using System.CodeDom;
using System.Resources;
using System.Runtime.Versioning;
using System.Collections.Generic;

namespace msclr
{
	namespace interop
	{
		internal class marshal_context : System.IDisposable
		{
			internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

			public marshal_context()
			{
			}

			private void CleanUp()
			{
				// Walks the list from first to last and skips entries that are not IDisposable.
				// There is no finalizer here, so without an explicit Dispose the entries are left
				// to their own finalizers.
				foreach (object node in _clean_up_list)
				{
					System.IDisposable disposable = node as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}

			protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
			{
				if (disposing)
				{
					CleanUp();
				}
			}

			public void Dispose()
			{
				Dispose(true);
				System.GC.SuppressFinalize(this);
			}

			public class UnusedContextTokenA
			{
			}

			public class UnusedContextTokenB
			{
			}
		}
	}
}
