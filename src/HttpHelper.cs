/*
 * Downloads one file over HTTP into a local directory through a chain of asynchronous callbacks,
 * and also offers a blocking form POST. AsyDownLoad builds the URL and starts the request.
 * ResponseCallback checks the status, creates the target directory and opens the response stream.
 * ReadDataCallback then appends chunks of up to 1024 bytes to the file and reissues itself until
 * the stream ends. Progress, completion and errors go out through the three public delegates,
 * which are called from the callback threads rather than the caller's, so they should be assigned
 * before AsyDownLoad is called.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using UnityEngine;

public class HttpHelper
{
    public delegate void MyDelegate(string arg1);//  arg1  字符value  显示文字用

    public delegate void DownloadPorgress(string arg1);//  arg1  字符value  下载进度

    public delegate void DownLoadError(string arg1);//  arg1  字符value  错误信息

    private string path;//   文件存储目录

    private string assetName;// 资源名

    private string _fileUrl;//   下载访问路径

    public DownloadPorgress downLoadProgress; // 进度

    public MyDelegate myDelegate; //   完成事件

    public DownLoadError downLoadError; //   错误事件

    /// <summary>
    /// Relative path as passed to AsyDownLoad, later appended to path to form the local file name.
    /// </summary>
    private string serverFilePath;

    /// <summary>
    /// path is the local root directory; server paths are appended to it directly, without a
    /// separator.
    /// </summary>
    public HttpHelper(string path)
    {
        this.path = path;
    }

    /**
     * DownLoad AssetBundle
     **/
    public void AsyDownLoad(string url)
    {
        serverFilePath = url;

        // url is appended to the server resource base and the result goes through
        // ServerSetting.Resolve.
        _fileUrl = ServerSetting.Resolve(ResUpdate_httpDownFile.SERVER_RES_URL + url);

        Debug.Log(_fileUrl);


        // 这个文件名称是中文 
        string[] s = url.Split('/');
        // The last path segment becomes the asset name: a/b/c.txt gives c.txt, and a url without
        // slashes is its own name.
        assetName = s[s.Length - 1];
        HttpWebRequest request = null;
        try
        {
            request = WebRequest.Create(_fileUrl) as HttpWebRequest;
            request.ProtocolVersion = HttpVersion.Version10;

            Debug.Log("httpRequest");
            // Returns at once; ResponseCallback continues on a pool thread with the request as its
            // async state.
            request.BeginGetResponse(ResponseCallback, request);
        }
        catch(Exception ex)
        {
            // Only failures in creating or starting the request arrive here; later failures are
            // reported from the callbacks.
            if (downLoadError != null)
                downLoadError("AsyDownLoad downLoadError:" + ex.Message);

            if (request != null)
            {
                request.Abort();
            }
        }
    }


    /// <summary>
    /// Accepts a server certificate only when there are no SSL policy errors; PostRequest installs
    /// it process-wide.
    /// </summary>
    private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
    {
        return errors == SslPolicyErrors.None;
    }

    private void ResponseCallback(IAsyncResult ar)
    {
        try
        {
            HttpWebRequest request = ar.AsyncState as HttpWebRequest;
            if (request == null)
            {
                return;
            }

            HttpWebResponse response = request.EndGetResponse(ar) as HttpWebResponse;
            // Any status other than 200 closes the response and reports the code, and no file or
            // directory is created.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                response.Close();
                if (downLoadError != null)
                    downLoadError("ResponseCallback downLoadError:" + response.StatusCode);
                return;
            }

            // The local path is the root joined directly to the server path, so root /data and
            // path /res/a.bin give /data/res/a.bin; names containing version get an extra slash.
            string tmpFile = path + serverFilePath;
            if (assetName.Contains("version"))
            {
                tmpFile = path + "/" + serverFilePath;
            }

            Debug.Log("save:" + tmpFile);
            //创建一个目录
            if (!Directory.Exists(tmpFile.Replace(assetName, string.Empty)))
            {
                Directory.CreateDirectory(tmpFile.Replace(assetName, string.Empty));
            }

            // The state takes the file path; ReadDataCallback writes through its fs stream and
            // reads into its Buffer.
            WebReqState state = new WebReqState(tmpFile);
            state.WebResponse = response;

            Stream rs = response.GetResponseStream();
            state.OrginalStream = rs;
            // The state carries the file, stream and response through every read callback until
            // they are closed.
            rs.BeginRead(state.Buffer, 0, 1024, ReadDataCallback, state);
        }
        catch (Exception e)
        {
            Debug.Log("ResponseCallback :" + e.Message);
            if (downLoadError != null)
                downLoadError("ResponseCallback downLoadError:" + e.Message);
        }
    }


    private void ReadDataCallback(IAsyncResult ar)
    {
        WebReqState state = ar.AsyncState as WebReqState;
        try
        {
            int nRead = state.OrginalStream.EndRead(ar);
            // A read of zero bytes marks the end of the stream.
            if (nRead > 0)
            {
                state.fs.Write(state.Buffer, 0, nRead);

                // Progress is bytes written so far over the remote size, both in megabytes: 512 KB
                // of a 2 MB file gives 0.5, formatted with F as 0.50 in most cultures.
                double current = state.fs.Length*1.0 / (1024 * 1024);
                
                // The remote size comes from a new HEAD request each time a chunk arrives.
                double total = GetLength(_fileUrl)*1.0 / (1024 * 1024);

                double value = current / total;

                downLoadProgress(string.Format("{0:F}", value));

                state.fs.Flush();

                // Chains the next read, so the download proceeds callback by callback rather than
                // in a loop.
                state.OrginalStream.BeginRead(state.Buffer, 0, 1024, ReadDataCallback, state);
            }
            else
            {
                Debug.Log(assetName + ":::: success");

                // The completion delegate is called before the file and streams are closed.
                if (myDelegate != null) //通知主线程下载完成
                {
                    myDelegate(assetName);
                }

                state.fs.Close();
                state.OrginalStream.Close();
                state.WebResponse.Close();
                
            }
        }
        catch (Exception ex)
        {
            Debug.Log("ReadDataCallback :" + ex.Message);
            if (downLoadError != null)
                downLoadError("ReadDataCallback downLoadError:" + ex.Message);
            // Closes whatever was opened; errors while closing are only logged, so the error
            // already reported stands.
            if (state != null)
            {
                try
                {
                    if (state.OrginalStream != null) state.OrginalStream.Close();
                    if (state.WebResponse != null) state.WebResponse.Close();
                    if (state.fs != null) state.fs.Close();
                }
                catch (Exception closeEx)
                {
                    Debug.Log("ReadDataCallback close :" + closeEx.Message);
                }
            }
        }
    }


    /// <summary>
    /// Sends a blocking HEAD request and returns the Content-Length value; a missing header gives
    /// -1, and any failure is reported through downLoadError and returns 0.
    /// </summary>
    private long GetLength(string _fileUrl)
    {
        HttpWebRequest request = null;
        try
        {
            request = (HttpWebRequest) WebRequest.Create(_fileUrl);
            request.Method = "HEAD";

            request.ProtocolVersion = HttpVersion.Version10;

            // A null proxy makes the request skip proxy detection and go directly to the server.
            request.Proxy = null;
            HttpWebResponse webResponse = (HttpWebResponse) request.GetResponse();
            long fileSize = webResponse.ContentLength;
            webResponse.Close();
            return fileSize;
        }
        catch (Exception ex)
        {
            if (downLoadError != null)
                downLoadError("GetLength downLoadError:" + ex.Message);

            if (request != null)
            {
                request.Abort();
            }
        }
        return 0;
    }

    /// <summary>
    /// Blocking form POST that returns the response body read as UTF-8, or null after logging any
    /// exception.
    /// </summary>
    public static string PostRequest(string url, StringBuilder sbuilder)
    {

        try
        {
            // The body is ASCII-encoded, so characters outside ASCII become question marks and the
            // caller must url-encode the builder's text.
            ASCIIEncoding byteConverter = new ASCIIEncoding();
            byte[] post_data = byteConverter.GetBytes(sbuilder.ToString());  // post 数据

            #region ThreadPool   https
            // Sets the process-wide validation callback, which then applies to every later HTTPS
            // request in the app domain.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            #endregion

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";

            request.ProtocolVersion = HttpVersion.Version10;

            request.Proxy = null;
            request.ContentType = "application/x-www-form-urlencoded";
            // The content length must be set to the exact byte count before the request stream is
            // opened.
            request.ContentLength = post_data.Length;
            Stream wrStream = request.GetRequestStream();
            wrStream.Write(post_data, 0, post_data.Length);
            wrStream.Close();


            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
            string result = sr.ReadToEnd();


            sr.Close();
            return result;
        }
        catch (Exception ex)
        {
            Debug.Log("PostRequest errors" + ex.Message);
        }


        return null;
    }

}
