using System;
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 加载一个文件或网址：网址用WWW，本地路径直接读文件；在CoroutineController上以协程运行
/// </summary>
public class StreamLoader
{
    public string url;
    public byte[] bytes;
    public string text;
    public string error;
    private Action<StreamLoader> onComplete;
    private Action<StreamLoader, string> onError;

    public StreamLoader(string url)
    {
        this.url = url;
    }

    /// <summary>
    /// 开始加载；成功调用onComplete，失败调用onError(loader, error)
    /// </summary>
    public void load(Action<StreamLoader> onComplete, Action<StreamLoader, string> onError)
    {
        this.onComplete = onComplete;
        this.onError = onError;
        CoroutineController.Instance.StartCoroutine(Loading());
    }

    private IEnumerator Loading()
    {
        if (url.Contains("://"))
        {
            WWW www = new WWW(url);
            yield return www;
            // WWW reports failure through a non-empty error string, not through an exception.
            if (string.IsNullOrEmpty(www.error))
            {
                bytes = www.bytes;
            }
            else
            {
                error = www.error;
            }
        }
        else
        {
            // Waiting one frame means the callbacks never run inside load, even for local files.
            yield return null;
            if (File.Exists(url))
            {
                bytes = File.ReadAllBytes(url);
            }
            else
            {
                error = "file not found: " + url;
            }
        }
        if (error != null)
        {
            if (onError != null)
            {
                onError(this, error);
            }
        }
        else
        {
            text = Encoding.UTF8.GetString(bytes);
            if (onComplete != null)
            {
                onComplete(this);
            }
        }
    }
}
