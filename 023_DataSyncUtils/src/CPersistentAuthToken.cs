/*
 * Owns a native module handle that starts null and is released through Module1.FreeLibrary and
 * reset to null when the object is disposed.
 */
using System;
using System.Xml.Serialization;

class CPersistentAuthToken :IDisposable
{
    unsafe HINSTANCE__* m_hQBInstal;

    unsafe public CPersistentAuthToken()
    {
        m_hQBInstal = null;
    }

    unsafe void FreeInstalLibrary()
    {
        Module1.FreeLibrary(m_hQBInstal);
        m_hQBInstal = null;
    }

    protected virtual void Dispose(bool disposing)
    {
	if(disposing)
	    FreeInstalLibrary();
    }
    public void Dispose()
    {
	Dispose(true);
	GC.SuppressFinalize(this);
    }
}
