/*
 * Holds one download's state: read buffer, HTTP response, its stream, and output file.
 */
using System;
using System.IO;
using System.Net;

internal class WebReqState
{   
	public const int BufferSize = 1024;//读取速度
	public byte[] Buffer;
	public FileStream fs = null;	
	public Stream OrginalStream;

	public HttpWebResponse WebResponse;

	public WebReqState(string path)
	{
		Buffer = new byte[BufferSize];
		// FileMode.Create overwrites any existing file.
		fs = new FileStream(path,FileMode.Create);
	}
}
