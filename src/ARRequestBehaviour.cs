/*
 * Sends a request to the server as a MessagePack-encoded HTTP POST from a coroutine and passes the
 * decoded reply to overridable hooks. PostRequest stores the request, timeout and retry limit in
 * fields, picks the URL and starts IPostRequest. When IPostRequest hits a network or HTTP error,
 * it retries while tryRequest is below tryRequestMax, moving to the next production URL each time,
 * and calls OnError once the limit is reached. On success it calls Process with null for an empty
 * body or with the decoded Res. Subclasses override OnError and Process to receive the outcome.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using GameDevWare.Serialization;
using UnityEngine.Networking;
using System.Collections.Generic;

public class ARRequestBehaviour<Req, Res> : MonoBehaviour where Req : ARBaseRequest where Res : ARBaseResponse
{
    /// <summary>
    /// Index into prodUrls. InitUrl does not reset it, so a later call starts from the URL the last
    /// rotation reached.
    /// </summary>
    int urlIdx;
    string url;
    Req request;
    /// <summary>
    /// With the default tryRequestMax of 1, a failed request is reported at once with no retry.
    /// </summary>
    int timeout, tryRequestMax = 1;
    string testUrl = "http://test-server.example/api1/robin/pack";
    //production
    string[] prodUrls = new string[] {
        "http://prod-server.example/api1/robin/pack",
    };
    int tryRequest = 1;

    
    /// <summary>
    /// The test URL is used only when the "ServerTest" key exists and holds 1. Otherwise the
    /// current production entry is used.
    /// </summary>
    void InitUrl()
    {
		if (PlayerPrefs.HasKey("ServerTest") && 	PlayerPrefs.GetInt("ServerTest", 1) == 1)
        {
            url = testUrl;
        }
        else
        {
            url = prodUrls[urlIdx];
        }
    }

    void SwitchUrl()
    {
		if (PlayerPrefs.HasKey("ServerTest") && PlayerPrefs.GetInt("ServerTest", 1) == 1)
        {
            url = testUrl;
        }
        else
        {
            // The modulo wraps the index. With the single production entry, the index stays 0, so
            // a retry goes to the same URL.
            urlIdx = (urlIdx + 1) % prodUrls.Length;
            url = prodUrls[urlIdx];
        }
    }

    public virtual void OnError(string error)
    {
        Debug.LogError("OnError " + error);
    }

    public virtual void Process(Res data)
    {

    }

    /// <summary>
    /// Resets tryRequest to 1 so that each call gets the full retry budget. For example,
    /// tryRequestMax 3 allows up to three attempts.
    /// </summary>
    public void PostRequest(Req request, int timeout = 10, int tryRequestMax = 1)
    {
        InitUrl();
        tryRequest = 1;
        this.tryRequestMax = tryRequestMax;
        this.request = request;
        this.timeout = timeout;
        StartCoroutine(IPostRequest(request, timeout));
    }

    public IEnumerator GetRequest(string url)
    {
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            // Request and wait for the desired page.
            yield return www.SendWebRequest();

            if (www.isNetworkError)
            {
                Debug.LogError(www.error);
            }
            else
            {
                byte[] results = www.downloadHandler.data;
            }
        }
    }

    IEnumerator IPostRequest(Req request, int timeout)
    {
        using (UnityWebRequest uwr = new UnityWebRequest(url, UnityWebRequest.kHttpVerbPOST))
        {
            uwr.timeout = timeout;
            MemoryStream stream = new MemoryStream();
			// The body is MessagePack even though the Content-Type header below says JSON.
			MsgPack.Serialize (request, stream, SerializationOptions.SuppressTypeInformation);
            byte[] bytes = stream.ToArray();
            uwr.uploadHandler = new UploadHandlerRaw(bytes);
            uwr.downloadHandler = new DownloadHandlerBuffer();
            uwr.SetRequestHeader("Content-Type", "application/json");
            yield return uwr.SendWebRequest();

            if (uwr.isNetworkError || uwr.isHttpError)
            {
                Debug.LogError("Error While Sending: " + uwr.error);
                // With tryRequestMax 2, the first failure sees 1 < 2, so it retries and raises
                // tryRequest to 2. The second failure sees 2 < 2 as false and calls OnError.
                if (tryRequest < tryRequestMax)
                {
                    SwitchUrl();
                    Debug.LogError("Try request again: " + request.type + ". Using url: " + url);
                    StartCoroutine(IPostRequest(request, timeout));
                    tryRequest++;
                }
                else
                    OnError(uwr.error);
            }
            else
            {
                byte[] data = uwr.downloadHandler.data;
                // An empty body reaches Process as null, so overrides must handle null.
                if (data.Length == 0)
                    Process(null);
                else
                {
                    Debug.Log(data.Length);
                    MemoryStream replyStream = new MemoryStream(data);
					Res res = MsgPack.Deserialize<Res>(replyStream);
                    Debug.Log("Request status: " + res.status);
                    Process(res);
                }
            }
        }
    }
}
