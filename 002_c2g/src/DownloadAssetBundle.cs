/*
 * Downloads a single file over HTTP GET on a background thread and writes it to a local path,
 * reporting progress and a final result. DownloadAllFile stores the URL, target path and callback
 * in instance fields, resets the stop flag and starts a new thread running DownFile. DownFile
 * reads the response in large chunks and updates the shared progress field while StopThread can
 * set the stop flag from another thread. Every outcome, including setup errors, ends by passing a
 * result to the callback.
 */
using UnityEngine;
using System;
using System.IO;
using System.Net;
using System.Threading;

public class DownloadAssetBundle : PluginSingleton<DownloadAssetBundle>
{
    private Action<EResult> onComplete;
    public float progress;

    /// <summary>
    /// Static, so it holds only the most recently started worker thread; each call replaces it.
    /// </summary>
    public static Thread th1 = null;
    /// <summary>
    /// Checked by the read loop before each chunk, so stopping takes effect between reads, not
    /// mid-read.
    /// </summary>
    private bool stop;

    private string downloadURL = string.Empty;
    private string saveFilePath = string.Empty;

    public void DownloadAllFile(string _downloadURL, string _saveFilePath, Action<EResult> _onComplete)
    {
        downloadURL = _downloadURL;
        saveFilePath = _saveFilePath;
        onComplete = _onComplete;
        progress = 0;

        // The parent folder must exist before FileMode.Create can open the file.
        string temp = Path.GetDirectoryName(saveFilePath);
        if (!Directory.Exists(temp))
        {
            Directory.CreateDirectory(temp);
        }

        stop = false;
        th1 = new Thread(DownFile);
        th1.Start();
    }
          
    public void DownFile()
    { 
        Uri u = null;
        try
        {
           u = new Uri(downloadURL);
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            DownloadFinishCallBack(EResult.Failed);
            return;
        }

        HttpWebRequest request = null;
        try
        {
            WebRequest w = WebRequest.Create(u);
            request = (HttpWebRequest)w;
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            DownloadFinishCallBack(EResult.Failed);
            return;
        }
        
        request.Method = "GET";
        request.ContentType = "application/x-www-form-urlencoded";
        
        HttpWebResponse response = null;
        try
        {
            response = (HttpWebResponse)request.GetResponse();
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            DownloadFinishCallBack(EResult.Failed);
            return;
        }

        Stream stream = null;
        try
        {
            stream = response.GetResponseStream();
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            DownloadFinishCallBack(EResult.Failed);
            return;
        }

        FileStream fs = null;
        // ContentLength is -1 when the server sends no length, so the loop then runs until Read
        // returns zero.
        long count = response.ContentLength;
        long readTime = 0;
        long read = 0;
        decimal percent = 0;
        EResult result = EResult.Success;

        try
        {
            fs = new FileStream(saveFilePath, FileMode.Create, FileAccess.Write);
            byte[] bytes = new byte[1024000];
            while ((count < 0 || readTime < count) && !stop)
            {
                read = stream.Read(bytes, 0, bytes.Length);
                if (read <= 0)
                {
                    break;
                }
                readTime += read;

                for (int i = 0; i < read; i++)
                {
                    fs.WriteByte(bytes[i]);
                }

                // Progress moves only when the length is known, e.g. 1,024,000 of 2,048,000 bytes
                // gives 50 and progress 0.5.
                if (count > 0)
                {
                    percent = System.Math.Round(Convert.ToDecimal(Convert.ToDouble(readTime) / Convert.ToDouble(count) * 100), 4);
                    progress = (float)percent / 100f;
                }
            }

            // A short body counts as failed only when the length was known and no stop was
            // requested.
            if (count >= 0 && readTime < count && !stop)
            {
                result = EResult.Failed;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            result = EResult.Failed;
        }
        finally
        {
            // Runs on success or exception so the connection and file handle are released before
            // the callback.
            stream.Close();
            response.Close();
            if (fs != null)
            {
                fs.Close();
            }
        }

        DownloadFinishCallBack(result);
    }

    public void StopThread()
    {
        stop = true;
    }

    /// <summary>
    /// Called on the worker thread, so the callback runs off Unity's main thread.
    /// </summary>
    private void DownloadFinishCallBack(EResult result)
    {
        onComplete(result);
    }
}
