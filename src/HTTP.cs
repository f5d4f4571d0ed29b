/*
 * Sends synchronous HTTP GET and form POST requests and returns the response body decoded as
 * UTF-8. Create builds each request and applies the http_proxy environment variable when it is
 * set. Send writes any body and reads the whole reply, blocking the caller. One kind of socket
 * failure is rethrown as a ConnectFailure WebException, so callers can recognise it by status or
 * message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;

/// <summary>
/// 同步的 HTTP 请求（也在子线程里调用），返回应答正文（UTF-8），失败时抛出 WebException
/// </summary>
public class HTTP
{
    public static string GetHttpResponse(string url)
    {
        // A null body makes Send skip opening a request stream, which a GET needs.
        return Send(Create(url, "GET"), null);
    }

    /// <summary>
    /// 表单提交（application/x-www-form-urlencoded）
    /// </summary>
    public static string Post(string url, Dictionary<string, string> dic)
    {
        // Each pair is percent-escaped separately and joined with "&". For example, {a:"x y",
        // b:null} becomes "a=x%20y&b=". A null value is sent as an empty string.
        var form = new List<string>();
        foreach (var item in dic)
            form.Add(Uri.EscapeDataString(item.Key) + "=" + Uri.EscapeDataString(item.Value ?? ""));
        var request = Create(url, "POST");
        request.ContentType = "application/x-www-form-urlencoded";
        return Send(request, Encoding.UTF8.GetBytes(string.Join("&", form)));
    }

    static HttpWebRequest Create(string url, string method)
    {
        var request = (HttpWebRequest)WebRequest.Create(url);
        request.Method = method;
        // 默认代理只在第一次请求时读取 http_proxy，这里每次都读
        string proxy = Environment.GetEnvironmentVariable("http_proxy");
        if (!string.IsNullOrEmpty(proxy))
            request.Proxy = new WebProxy(proxy);
        return request;
    }

    static string Send(HttpWebRequest request, byte[] body)
    {
        try
        {
            // The request stream is opened and closed before GetResponse, so the whole body is
            // sent before the reply is read.
            if (body != null)
                using (var stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
        catch (WebException e) when (e.Status == WebExceptionStatus.UnknownError && e.InnerException?.InnerException is SocketException)
        {
            // Unity 的消息带状态名（"Error: ConnectFailure (...)"），调用方按这段文字判断连不上
            throw new WebException("Error: ConnectFailure (" + e.Message + ")", e, WebExceptionStatus.ConnectFailure, null);
        }
    }
}
