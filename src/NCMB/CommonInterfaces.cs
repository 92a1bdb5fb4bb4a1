/*
 * Callback types in NCMB; each delivers its result, such as an object, a list, a count or bytes,
 * together with an NCMBException error.
 */
using System.Collections.Generic;

namespace NCMB
{
	public delegate void NCMBCallback (NCMBException error);

	public delegate void NCMBGetCallback<T> (T obj, NCMBException error);
    
	public delegate void NCMBQueryCallback<T> (List<T> objects, NCMBException error);

	public delegate void NCMBCountCallback (int count, NCMBException error);

	public delegate void NCMBGetFileCallback (byte[] data, NCMBException error);

	public delegate void NCMBExecuteScriptCallback (byte[] data, NCMBException error);
}
